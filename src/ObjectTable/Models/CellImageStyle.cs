/*
 * Holds a cell's image and how it is sized, defaulting to no image and ImageSizeMode.Normal.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using ObjectTable.Models;
namespace ObjectTable.Models {
    internal class CellImageStyle {
        private Image              image;
        private ImageSizeMode      imageSizeMode;

        public CellImageStyle() {
            this.image = null;
            this.imageSizeMode = ImageSizeMode.Normal;
        }

        public Image Image {
            get { return image; }
            set { this.image = value; }
        }

        public ImageSizeMode ImageSizeMode {
            get { return imageSizeMode; }
            set {
                // A number cast to ImageSizeMode that isn't one of its defined members is rejected
                // with InvalidEnumArgumentException before anything is stored.
                if (!Enum.IsDefined(typeof(ImageSizeMode), value))
                    throw new InvalidEnumArgumentException("value", (int)value, typeof(ImageSizeMode));
                if (this.imageSizeMode != value) 
                    this.imageSizeMode = value;
            }
        }
    }
}
