using System.Xml.Serialization;
using Library.Core;


namespace Library.Core
{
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
