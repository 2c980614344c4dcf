using System; 
using System.Drawing; 
using System.Windows.Forms; 

namespace calvato
{
    /// <summary>
    /// Summary description for ComboBoxEx.
    /// </summary>
    class ComboBoxEx : System.Windows.Forms.ComboBox
    {

        // Variables for controlling access
        private System.Windows.Forms.ImageList imageList;

        /// <summary>
        /// Look up the image from the index.
        /// </summary>
        public System.Windows.Forms.ImageList ImageList
        {
            get
            {
                return imageList;
            }
            set
            {
                imageList = value;
            }
        }

        // Constructor
        public ComboBoxEx()
        {
            // OwnerDrawFixed routes every item through OnDrawItem at one fixed height. Without it
            // the images and the text indent are never drawn.
            this.DrawMode = DrawMode.OwnerDrawFixed;
        }

        /// <summary>
        /// Items are expected to be ComboBoxExItem, and ImageList must be set. Any other item, a
        /// missing ImageList or index -1 throws inside the try and drops to the plain text path.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs ea)
        {
            // Draw the background of the item.
            ea.DrawBackground();

            // Draw the focus rectangle if appropriate.
            ea.DrawFocusRectangle();

            // Declare variables
            ComboBoxExItem item;
            Size imageSize;
            Rectangle bounds;
            SolidBrush brush = new SolidBrush(ea.ForeColor);

            // Index is -1 when the edit part is drawn with nothing selected. Items[-1] then
            // throws, and the catch draws the control's Text.
            try
            {
                // Get the item being drawn
                item = (calvato.ComboBoxExItem)Items[ea.Index];

                // Get the size of the image from the associated ImageList
                imageSize = imageList.ImageSize;
                // Text is shifted right by the image width so it starts where the image ends. With
                // 16-pixel images the text begins 16 px from the left edge.
                bounds = ea.Bounds;

                // First determine if the item has an image associated with it
                // If it does draw it, otherwise just draw the text
                if (item.ImageIndex != -1)
                {
                    // Draw it and indent the text
                    imageList.Draw(
                        ea.Graphics,
                        bounds.Left,
                        bounds.Top,
                        item.ImageIndex);

                    // Draw the string indented
                    ea.Graphics.DrawString(
                        item.Text,
                        ea.Font,
                        brush,
                        bounds.Left + imageSize.Width,
                        bounds.Top);
                }
                else
                {
                    // Just draw the text
                    ea.Graphics.DrawString(
                        item.Text,
                        ea.Font,
                        brush,
                        bounds.Left,
                        bounds.Top);
                }
            }
            catch
            {
                // Just draw the text in front of the item where there is 
                // nothing to figure index and no image list to grab the image
                // from
                if (ea.Index != -1)
                {
                    // Items that are not ComboBoxExItem still show, through their ToString.
                    ea.Graphics.DrawString(
                        this.Items[ea.Index].ToString(),
                        ea.Font,
                        brush,
                        ea.Bounds.Left,
                        ea.Bounds.Top);
                }
                else
                {
                    ea.Graphics.DrawString(
                        this.Text,
                        ea.Font,
                        brush,
                        ea.Bounds.Left,
                        ea.Bounds.Top);
                }

            }
            brush.Dispose();
            // Do the rest of the draw logic
            base.OnDrawItem(ea);

        }
    }

    /// <summary>
    /// Support class to associate images and text in combo box
    /// </summary>
    class ComboBoxExItem
    {
        /// <summary>
        /// Empty text and no image.
        /// </summary>
        public ComboBoxExItem()
            : this("")
        {
        }

        /// <summary>
        /// ImageIndex -1 means no image, and OnDrawItem then draws the text flush left.
        /// </summary>
        public ComboBoxExItem(string text)
            : this(text, -1)
        {
        }

        public ComboBoxExItem(string text, int imageIndex)
        {
            _text = text;
            _imageIndex = imageIndex;
        }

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
        /// The list and the fallback drawing path both show an item through ToString, so it must
        /// return the text.
        /// </summary>
        public override string ToString()
        {
            return _text;
        }

        // Local vars for access
        private string _text;
        private int _imageIndex;
    }
}
