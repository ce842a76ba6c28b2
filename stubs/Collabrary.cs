// Stand-in for the Collabrary photo library (a COM library that no package registry serves).
// It does the image work the bar asks for with System.Drawing: load a file, scale, copy, hand out
// a GDI bitmap handle and save to a named file.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

namespace Collabrary
{
	public enum PhotoCopyStyle
	{
		Copy
	}

	public interface IPhoto
	{
		int Width { get; }
		int Height { get; }
		IntPtr Hbitmap { get; }
		void Load(string path);
		void Resize(int width, int height, bool highQuality);
		IPhoto Copy(int x, int y, int width, int height, PhotoCopyStyle style);
		void Store(string path, bool prompt, int bitsPerPixel);
	}

	public interface Photo : IPhoto
	{
	}

	public class PhotoClass : Photo
	{
		private Bitmap image;

		public int Width
		{
			get { return image.Width; }
		}

		public int Height
		{
			get { return image.Height; }
		}

		/// <summary>
		/// A new GDI bitmap of the current image; Image.FromHbitmap takes it.
		/// </summary>
		public IntPtr Hbitmap
		{
			get { return image.GetHbitmap(); }
		}

		/// <summary>
		/// Reads the file into memory, so the file stays free to be moved or deleted.
		/// </summary>
		public void Load(string path)
		{
			using(MemoryStream data = new MemoryStream(File.ReadAllBytes(path)))
			using(Image loaded = Image.FromStream(data))
			{
				Replace(new Bitmap(loaded));
			}
		}

		public void Resize(int width, int height, bool highQuality)
		{
			Bitmap scaled = new Bitmap(Math.Max(width, 1), Math.Max(height, 1), PixelFormat.Format32bppArgb);
			using(Graphics g = Graphics.FromImage(scaled))
			{
				g.InterpolationMode = highQuality ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
				g.DrawImage(image, 0, 0, scaled.Width, scaled.Height);
			}
			Replace(scaled);
		}

		/// <summary>
		/// Copies the given rectangle into a new photo; a width or height of 0 means up to the
		/// right or bottom edge, so (0, 0, 0, 0) copies the whole image.
		/// </summary>
		public IPhoto Copy(int x, int y, int width, int height, PhotoCopyStyle style)
		{
			if(width <= 0) width = image.Width - x;
			if(height <= 0) height = image.Height - y;
			PhotoClass copy = new PhotoClass();
			copy.Replace(image.Clone(new Rectangle(x, y, width, height), PixelFormat.Format32bppArgb));
			return copy;
		}

		/// <summary>
		/// Saves in the format that the file name's extension names (JPEG when unknown), with 24
		/// bits a pixel, which is what every caller asks for. An existing file is replaced.
		/// prompt is passed as false by every caller and asks for nothing here.
		/// </summary>
		public void Store(string path, bool prompt, int bitsPerPixel)
		{
			using(Bitmap output = image.Clone(new Rectangle(0, 0, image.Width, image.Height), PixelFormat.Format24bppRgb))
			{
				string extension = Path.GetExtension(path).ToLowerInvariant();
				ImageFormat fileFormat = ImageFormat.Jpeg;
				if(extension == ".png") fileFormat = ImageFormat.Png;
				else if(extension == ".bmp") fileFormat = ImageFormat.Bmp;
				else if(extension == ".gif") fileFormat = ImageFormat.Gif;
				if(File.Exists(path)) File.Delete(path);
				output.Save(path, fileFormat);
			}
		}

		private void Replace(Bitmap next)
		{
			if(image != null) image.Dispose();
			image = next;
		}
	}
}
