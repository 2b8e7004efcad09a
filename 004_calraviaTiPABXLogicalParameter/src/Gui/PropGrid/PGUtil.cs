using System.Collections.Generic;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;
using System.Drawing;

namespace calravia.TiPABX.LogicalParameter.Gui.PropGrid {
    class PGUtil {
        /// <summary>
        /// Sets the value of a property read-only
        /// </summary>
        public static void SetValueReadOnly(PropertyEnumerator p, bool value) {
            p.Property.Value.ReadOnly = value;
        }

        /// <summary>
        /// Applies an imageList to a property with spcified id
        /// </summary>
        public static void SetImgList(BTPropertyGrid pg, int id, ImageList imgList) {
            PropertyEnumerator p = pg.FindProperty(id);
            p.Property.Value.ImageList = imgList;
            // Every property set through this overload also gets a 16x16 image size; the list
            // overload below leaves the size unchanged.
            p.Property.Value.ImageSize = new Size(16, 16);
        }

        /// <summary>
        /// Set an image list to a list of property specified by a list of ids
        /// </summary>
        public static void SetImgList(BTPropertyGrid pg, List<int> l, ImageList imgList) {
            PropertyEnumerator p;
            // Each id is looked up on its own, so an id that the grid does not hold stops the loop
            // part way.
            foreach (int id in l) {
                p = pg.FindProperty(id);
                p.Property.Value.ImageList = imgList;
            }
        }

    }
}
