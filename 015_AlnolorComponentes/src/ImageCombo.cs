/*
 * Shows combo box entries as an optional image from an attached ImageList followed by text. The
 * constructor turns on owner drawing, and OnDrawItem picks a layout from each ImageComboItem's
 * ImageIndex, falling back to plain text when anything fails.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace Alnolor.Componentes
{
	public class ImageCombo:ComboBox
	{
		
		private ImageList imageList;
		
		public ImageList ImageList {
			get {
				return this.imageList;
			}
			set {
				this.imageList = value;
			}
		}
		
		public ImageCombo():base()
		{
			// Without owner drawing Windows Forms never raises OnDrawItem, so the override below
			// would not run.
			this.DrawMode = DrawMode.OwnerDrawFixed;
		}
		
		protected override void OnDrawItem(DrawItemEventArgs ea) 
		{
			ea.DrawBackground();
			ea.DrawFocusRectangle();
			ImageComboItem item;
			Size imgSize = this.imageList != null ? this.imageList.ImageSize : Size.Empty;
			Rectangle bounds = ea.Bounds;
			
			try
			{
				item = (ImageComboItem)Items[ea.Index];
				if(item.ImageIndex != -1)
				{
					// The image is drawn at the item's top-left corner and the text starts one
					// image width to the right; with 16-pixel images the text begins at Left + 16.
					this.imageList.Draw(ea.Graphics, bounds.Left, bounds.Top, item.ImageIndex);
					ea.Graphics.DrawString(item.Text,
					                       ea.Font,
					                       new SolidBrush(ea.ForeColor),
					                       bounds.Left + (float)imgSize.Width,
					                       bounds.Top);
				}
				else
				{
					ea.Graphics.DrawString(item.Text,
					                       ea.Font,
					                       new SolidBrush(ea.ForeColor),
					                       bounds.Left,
					                       bounds.Top);
				}
			}
			catch
			{
				// This branch is reached when an item is not an ImageComboItem, when Index is -1
				// (where Items[-1] throws), or when an image index is set but no ImageList is
				// attached.
				if (ea.Index != -1)
					ea.Graphics.DrawString(Items[ea.Index].ToString(),
					                       ea.Font,
					                       new SolidBrush(ea.ForeColor),
					                       bounds.Left,
					                       bounds.Top);
				else
					ea.Graphics.DrawString(this.Text,
					                       ea.Font,
					                       new SolidBrush(ea.ForeColor),
					                       bounds.Left,
					                       bounds.Top);
			}
			base.OnDrawItem(ea);
		}
	}
	
	public class ImageComboItem
	{
		private string	_text;
		private int		_imageIndex;
		
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
			}
		}
		
		public int ImageIndex
		{
			get
			{
				return _imageIndex;
			}
			set
			{
				_imageIndex = value;
			}
		}
		
		/// <summary>
		/// With no arguments an item has empty text and ImageIndex -1, which OnDrawItem draws as
		/// text only.
		/// </summary>
		public ImageComboItem() : this("")
		{
		}
		
		public ImageComboItem(string text) : this(text, -1)
		{
		}
		
		public ImageComboItem(string text, int imageIndex)
		{
			_text		= text;
			_imageIndex = imageIndex;
		}
		
		public override string ToString()
		{
			return _text;
		}
	}
}
