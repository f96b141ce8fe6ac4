using System;

namespace Library.Core
{
    /// <summary>
    /// Special Command interface.
    /// </summary>
    public abstract class ILogCommand : ICommand
    {
        /// <summary>
        /// Get command string with arguments. Like READ ALLMEAS etc.
        /// </summary>
        public abstract String GetCommandString(String[] arguments);

        /// <summary>
        /// The id is passed straight through to ICommand.
        /// </summary>
        public ILogCommand(int id)
            : base(id)
        {
        }
    }
}
