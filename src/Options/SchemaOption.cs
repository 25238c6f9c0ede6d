/*
 * Immutable holder that pairs a display name, a description text, a preview image and a default
 * flag, all fixed when it is constructed.
 */
#region Using

using System.Drawing;

#endregion

namespace Options
{
	internal class SchemaOption
	{
		#region Fields

		private readonly string localText;
		private readonly string xmlDefinitionText;
		private readonly Image image;
		private readonly bool isPrimary;

		#endregion

		#region Constructors

		public SchemaOption(
			string text,
			string xmlText,
			Image picture,
			bool primaryDataset = false)
		{
			localText = text;
			xmlDefinitionText = xmlText;
			image = picture;
			isPrimary = primaryDataset;
		}

		#endregion

		#region Properties

		public string Name => localText;

		public string Description => xmlDefinitionText;

		public Image Image => image;

		public bool IsDefault => isPrimary;

		#endregion

		#region Public Methods

		/// <summary>
		/// When no DisplayMember is set, list controls such as ComboBox show each item through
		/// ToString, so the name is the text that appears.
		/// </summary>
		public override string ToString()
		{
			return Name;
		}

		#endregion
	}
}
