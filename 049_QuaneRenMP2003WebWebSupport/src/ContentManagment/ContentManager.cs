/*
 * Keeps an ordered list of content controllers and mirrors it as child controls of one parent
 * control. Load binds the parent and builds a control for each listed controller. It must come
 * before AddContentController, RemoveContentController or PlaceSingleContentController, which
 * throw InvalidOperationException until a parent is set. SetSingleContentController only replaces
 * the list, so its controller gets a control on the next Load.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace QuaneRen.MP2003.Web.WebSupport.ContentManagment
{
	public class ContentManager
	{
		#region Private Fields

		/// <summary>
		/// Each item pairs a controller with the control built for it, which removal later takes
		/// back out of the parent.
		/// </summary>
		private List<ContentManagerItem> contents;
		private Control parentControl;

		#endregion

		#region Class Constructors

		public ContentManager()
		{
			contents = new List<ContentManagerItem>();
		}

		#endregion

		#region Class Methods

		/// <summary>
		/// Calling Load again rebinds to the given parent and builds a fresh control for every
		/// listed item.
		/// </summary>
		public void Load(Control parentControl)
		{
			if (parentControl == null)
				throw new ArgumentNullException("parentControl");

			this.parentControl = parentControl;
			foreach (ContentManagerItem item in contents)
				LoadContent(item);
		}

		public void AddContentController(IContentController contentController)
		{
			if (contentController == null)
				throw new ArgumentNullException("contentController");
			if (parentControl == null)
				throw new InvalidOperationException();

			ContentManagerItem item = new ContentManagerItem(contentController);
			contents.Add(item);
			LoadContent(item);
		}

		/// <summary>
		/// Loading specific content controller.
		/// </summary>
		/// <param name="content">Content controller item.</param>
		private void LoadContent(ContentManagerItem content)
		{
			if (content == null)
				throw new ArgumentNullException("content");
			if (parentControl == null)
				throw new InvalidOperationException();

			// The control is stored on the item before SetState runs and before it joins the
			// parent's Controls, so RemoveContentController can later find and detach it.
			Control currentControl = content.ContentController.CreateControl(parentControl.Page);
			content.Control = currentControl;
			content.ContentController.SetState();
			parentControl.Controls.Add(currentControl);
		}

		public void RemoveContentController(IContentController contentController)
		{
			if (contentController == null)
				throw new ArgumentNullException("contentController");
			if (parentControl == null)
				throw new InvalidOperationException();

			// Matching uses Equals, so the first item whose controller equals the argument is
			// removed; a controller not in the list raises ArgumentException.
			ContentManagerItem item = contents.Find(delegate(ContentManagerItem obj)
			{
				return obj.ContentController.Equals(contentController);
			});

			if (item == null)
				throw new ArgumentException();

			contents.Remove(item);
			parentControl.Controls.Remove(item.Control);
			item.ContentController.Unload();
		}

		/// <summary>
		/// Places Content Controller into control and deletes all other Controllers
		/// </summary>
		/// <param name="contentController">Controller should be placed</param>
		public void PlaceSingleContentController(IContentController contentController)
		{
			if (contentController == null)
				throw new ArgumentNullException("contentController");

			RemoveAllControllers();
			AddContentController(contentController);
		}

		public void SetSingleContentController(IContentController contentController)
		{
			if (contentController == null)
				throw new ArgumentNullException("contentController");

			ContentManagerItem item = new ContentManagerItem(contentController);
			contents.Clear();
			contents.Add(item);
		}

		/// <summary>
		/// Deleting all controllers
		/// </summary>
		private void RemoveAllControllers()
		{
			// Each pass removes contents[0] and unloads its controller, so the loop ends once the
			// list is empty.
			while (contents.Count > 0)
			{
				RemoveContentController(contents[0].ContentController);
			}
		}
		#endregion
	}
}
