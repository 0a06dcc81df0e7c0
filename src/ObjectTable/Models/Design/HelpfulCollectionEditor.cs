/*
 * A designer collection editor that reuses the standard editor form but turns on the help pane and
 * command links of its property grid.
 */
using System.ComponentModel.Design;
using System.Windows.Forms;
using ObjectTable.Models;

namespace ObjectTable.Models.Design
{
	/// <summary>
	/// Customizes the Collection Editor.
	/// </summary>
	public class HelpfulCollectionEditor : CollectionEditor
	{
		public HelpfulCollectionEditor(System.Type type) : base(type)
		{
		}

		protected override CollectionForm CreateCollectionForm()
		{
			// Set up PropertyGrid's appearance etc
			CollectionForm collectionEditor = base.CreateCollectionForm();
			// Only direct children of the form are searched, so a PropertyGrid nested inside
			// another container would not be changed.
			foreach (Control childControl in collectionEditor.Controls)
			{
				if (childControl is PropertyGrid)
				{
					PropertyGrid propGrid = (PropertyGrid) childControl;
					propGrid.HelpVisible = true;
					propGrid.CommandsVisibleIfAvailable = true;
				}
			}
			return collectionEditor;
		}
	}
}
