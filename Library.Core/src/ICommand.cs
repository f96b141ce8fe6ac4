using System;
using System.Collections.Generic;

namespace Library.Core
{
    /// <summary>
    /// All commands which could be used/published outside this library should
    /// extend this interface.
    /// </summary>
    public abstract class ICommand //for all commands (read/write/logsetup/log)
    {
        /// <summary>
        /// Filled and returned by ParseResponse in derived classes; it stays null unless a subclass
        /// creates it, which is why ClearAllResponses checks it.
        /// </summary>
        protected List<IResponseData> m_RespList;

        private int commandId;

        public ICommand(int id)
        {
            commandId = id;
        }

        public abstract String GetCommandString();

        public abstract List<IResponseData> ParseResponse(String message);

        /// <summary>
        /// Must be called between parses, since ParseResponse appends to the same list.
        /// </summary>
        public void ClearAllResponses()
        {
            if (m_RespList != null)
                m_RespList.Clear();
        }
    }

	/// <summary>
	/// Base type for measurement commands; it adds nothing beyond the id passed to ICommand.
	/// </summary>
	public abstract class IMeasCommand : ICommand {
		public IMeasCommand(int id) : base(id) { }
	}

	public abstract class ICalCommand : ICommand {
		/// <summary>
		/// Builds the command text for the meter from calibration arguments.
		/// </summary>
		public abstract string GetCommandString(string[] arguments);
		public ICalCommand(int id)
			: base(id) { }
	}
}
