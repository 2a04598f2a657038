/*
 * An ArgumentException subtype that carries only a message, plus the protected constructor that
 * lets serialization rebuild it.
 */
namespace ZENVAREL.DocumentationEditor
{
	using System;
	using System.Runtime.Serialization;

	[Serializable]
	public class EditorException
		: ArgumentException
	{
		public EditorException(String message)
			: base(message)
		{
		}

		#region Serialization Members
		protected EditorException(SerializationInfo info, StreamingContext context)
			: base(info, context)
		{
		}
		#endregion
	}
}
