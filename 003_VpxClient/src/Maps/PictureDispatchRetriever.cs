using System.Drawing;

namespace VpxClient.Maps
{
	/// <summary>
	/// This class is required to get the image interface that the ocx needs
	/// Since all this does is ask the GetPictureDispatchInterface from AXHost,
	/// the method is static here, so we don't have to have the extra overhead of an extra object
	/// </summary>
	public class PictureDispatchRetriever : System.Windows.Forms.AxHost
	{
		/// <summary>
		/// GetIPictureDispFromPicture is protected on AxHost, so deriving from it is the only way
		/// to reach it.
		/// </summary>
		public PictureDispatchRetriever() : base( "" ) {}
		public static object GetPictureDispatchInterface(Image img)
		{
			return GetIPictureDispFromPicture(img);
		}
	}

}
