/*
 * Hands out command objects through static methods. Each call builds a new instance and returns it
 * as ICommand, so callers choose a command by method and never see the concrete class. Nothing is
 * cached or shared between calls, and the instance constructor holds no state.
 */
using System.Xml.Serialization;
using Library.Core;


namespace Library.Core
{
    public class CommandFactory
    {
        public CommandFactory()
        {
          
        }
        public static ICommand GetSystemCommand()
        {
            return new SysCommand();
        }

        public static ICommand GetSetChannelCommand()
        {
            return new ChannelCommand();
        }

        public static ICommand GetMeasCommand()
        {
            return new MeasCommand();
        }

        public static ICommand GetModeCommand()
        {
            return new ModeCommand();
        }

        /// <summary>
        /// This method and GetDevRespFormatCommand both return a new SetRespFormatCommand, so
        /// either name gives the same kind of command.
        /// </summary>
        public static ICommand GetDevResponseFormatCommand()
        {
            return new SetRespFormatCommand();
        }

        public static ICommand GetDevRespFormatCommand()
        {
            return new SetRespFormatCommand();
        }

        /// <summary>
        /// Returns GetModeCommand, a different class from the ModeCommand built by GetModeCommand
        /// above.
        /// </summary>
        public static ICommand GetDeviceCurrModeCommand()
        {
            return new GetModeCommand();
        }

        public static ICommand GetLogCommand()
        {
            return new LogCommand();
        }

        public static ICommand GetCalCommand()
        {
            return new CalCommand();
        }

        public static ICommand GetDevRemoteModeCommand()
        {
            return new SetRemoteModeCommand();
        }


    }
}
