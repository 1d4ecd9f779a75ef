/*
 * A Button subclass that adds an image path string as a plain get/set property.
 */
using System.Windows.Controls;

namespace EVNOTRO
{
    public class ImageButton : Button
    {
        private string m_imagepath;

        public string ImgPath
        {
            get { return m_imagepath; }
            set { m_imagepath = value; }
        }
    }
}
