using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using JALRERIX.Tools.WebControls.MForm.Controls;

namespace JALRERIX.Tools.WebControls.MForm
{
	/// <summary>
	/// thrown when a dependent control / functionality doesn't match the Offspring Type of the Base Control.
	/// </summary>
	[Serializable]
	public class InvalidOffspringTypeException : Exception
	{
		/// <summary>
		/// Stays at OffspringType's default (zero) value when one of the message-only constructors
		/// is used.
		/// </summary>
		private OffspringType validType;

		public InvalidOffspringTypeException(OffspringType validType)
		{
			ValidType = validType;
		}

		/// <summary>
		/// Passes a null message, so base.Message falls back to the framework's default text, which
		/// Message then appends.
		/// </summary>
		public InvalidOffspringTypeException(OffspringType validType, Exception innerException)
			: base(null, innerException)
		{
			ValidType = validType;
		}

		// Exceptions need to implement the following four constructors, so that
		// they can be serialized properly. This is not only for serialization across
		// AppDomains, but also for XML Web Service support.

		public InvalidOffspringTypeException()
		{
		}

		public InvalidOffspringTypeException(string message)
			: base(message)
		{
		}

		public InvalidOffspringTypeException(string message, Exception innerException)
			: base(message, innerException)
		{
		}

		/// <summary>
		/// The following constructor is invoked during deserialization of the exception. You must 
		/// provide an implementation of this constructor, or else your users will receive
		/// a SerializationException anytime your exception is passed across an AppDomain 
		/// or machine boundary.
		/// </summary>
		protected InvalidOffspringTypeException(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			ValidType = (OffspringType)info.GetValue("ValidType", typeof(OffspringType));
		}

		public OffspringType ValidType
		{
			get { return validType; }
			private set { validType = value; }
		}

		/// <summary>
		/// gets the message that describes the error.
		/// </summary>
		public override string Message
		{
			// The valid type always comes first. When no message was given, base.Message is the
			// default exception text, so the result still reads as a whole sentence.
			get { return "The only type that can be used for this functionality is " + ValidType + ". " + base.Message; }
		}

		/// <summary>
		/// serializes the InvalidOffspringTypeException object information into the System.Runtime.Serialization.SerializationInfo object.
		/// </summary>
		/// <param name="info">
		/// The serialization info.
		/// </param>
		/// <param name="context">
		/// Streaming context.
		/// </param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The base stores the message passed in; Message composes the prefix from ValidType.
			base.GetObjectData(info, context);
			info.AddValue("ValidType", ValidType);
		}
	}
}
