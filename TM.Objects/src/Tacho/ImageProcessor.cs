using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace TM.Objects.Tacho
{
	/// <summary>
	/// Summary description for ImageProcessor.
	/// </summary>
	public class ImageProcessor
	{
		/// <summary>
		/// Encoder found in the constructor; stays null when no encoder name contains "tif", and
		/// then the crop-and-save methods write nothing.
		/// </summary>
		private ImageCodecInfo tifEncoderInfo;
		private EncoderParameters tifEncoderParametersPage1;
		private EncoderParameters tifEncoderParametersPage2;
		private EncoderParameters tifEncoderParametersFlush;

		public ImageProcessor()
		{
			//  Want to find a codec that will handle a multipage TIF file. The first thing we do 
			//  is get all the available encoders and look for one that handles tifs.
			foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
			{
				// IndexOf must be greater than zero, so a codec name that starts with "tif" is not
				// matched; the first name holding "tif" after its first character wins.
				if (codec.CodecName.ToLower().IndexOf("tif") > 0)
				{
					Console.WriteLine(codec.CodecName);
					this.tifEncoderInfo = codec;
					break;
				}
			}

			// Now we need to setup the parameters that will be passed on to the encoders.
			// For details on working with encoder, 
			// see http://www.genecode.com/mscom/readings/MSDN/MSJ_May05/img05.htm
			tifEncoderParametersPage1 = new EncoderParameters(2);
			tifEncoderParametersPage2 = new EncoderParameters(2);
			tifEncoderParametersFlush = new EncoderParameters(1);
			// CCITT Group 4 compression is only valid for 1 bit per pixel images, which is why
			// each page is converted to bitonal before saving.
			EncoderParameter paramCompression = new EncoderParameter(Encoder.Compression, (long)EncoderValue.CompressionCCITT4);

			tifEncoderParametersPage1.Param[0] = paramCompression;
			tifEncoderParametersPage2.Param[0] = paramCompression;

			Encoder enc = Encoder.SaveFlag;

			// MultiFrame on the first Save starts a multipage file; later pages go on with SaveAdd
			// and the file is closed with Flush.
			paramCompression = new EncoderParameter ( enc, (long) ( EncoderValue.MultiFrame));
			tifEncoderParametersPage1.Param[1] = paramCompression;

			// FrameDimensionPage makes SaveAdd add the image as a new page after the first.
			paramCompression = new EncoderParameter ( enc, (long) ( EncoderValue.FrameDimensionPage));
			tifEncoderParametersPage2.Param[1] = paramCompression;

			paramCompression = new EncoderParameter ( enc, (long) ( EncoderValue.Flush));
			tifEncoderParametersFlush.Param[0] = paramCompression;
		}

		/// <summary>
		/// Crops both pages and writes them as one TIFF to the path fileName. Errors are written to the
		/// console and swallowed, so the caller cannot tell whether the file was written.
		/// </summary>
		public void process(Image page1, Image page2, string fileName)
		{
			Console.WriteLine("Start process image at " + DateTime.Now.ToLongTimeString());
			try
			{
				// page1 must be a Bitmap; when the cast gives null, crop8 throws and the catch below
				// logs it.
				Bitmap bmTiffPage1 = crop8 ( page1 as Bitmap);
				Bitmap bmTiffPage2 = null;
				if (page2 != null)
				{
					bmTiffPage2 = crop8 ( page2 as Bitmap );
				}

				

				// Save the first and second images
				if (tifEncoderInfo != null)
				{
					bmTiffPage1.Save ( fileName, tifEncoderInfo, tifEncoderParametersPage1 );
					if ( bmTiffPage2 != null )
					{
						// The second page is appended through the first page's bitmap, which owns
						// the open multipage encoder.
						bmTiffPage1.SaveAdd ( bmTiffPage2, tifEncoderParametersPage2 );
					}
                    // Flush finishes the multipage file; pages added after this are not part of
                    // it.
                    bmTiffPage1.SaveAdd ( tifEncoderParametersFlush );
				}
				bmTiffPage1.Dispose ();
				if ( bmTiffPage2 != null )
				{
					bmTiffPage2.Dispose ();
				}
			} 
			catch( Exception err )
			{
				Console.WriteLine ( err.ToString () );
				Console.WriteLine ( err.StackTrace );
			}

			Console.WriteLine("Stop process image at " + DateTime.Now.ToLongTimeString());

		}
		/// <summary>
		/// process the RAW image to create the TIFF
		/// </summary>
		/// <param name="img">image of the card, with one or two pages</param>
		/// <returns>Stream containing the TIFF image</returns> 
		public MemoryStream Process(Image img)
		{
			// The stream is returned still open and positioned at its end; the caller owns it and
			// must rewind it before reading.
			MemoryStream memStream = new MemoryStream();

			//  Save the Image

			// Save the first and second images
			img.Save(memStream, tifEncoderInfo, tifEncoderParametersPage1);

			// Only the first two pages go into the output; a third or later page is ignored.
			if (img.GetFrameCount(FrameDimension.Page) > 1)
			{
				img.SelectActiveFrame(FrameDimension.Page, 1);
				// The image is appended to itself after frame 1 is selected, so the active frame
				// becomes the second page.
				img.SaveAdd(img, tifEncoderParametersPage2);
			}
			img.SaveAdd(tifEncoderParametersFlush);

			// The caller's image is disposed here and must not be used after this call.
			img.Dispose();

			return memStream;
		}


		/// <summary>
		/// Same as process, but writes to a MemoryStream and returns null on any error. When no
		/// TIFF encoder was found, the stream comes back empty instead of null.
		/// </summary>
		public MemoryStream Process(Image page1, Image page2)
		{
		    Console.WriteLine("Start process image at " + DateTime.Now.ToLongTimeString());

			MemoryStream memStream = new MemoryStream();

			try
			{
				Bitmap bmTiffPage1 = crop8 ( page1 as Bitmap);
				Bitmap bmTiffPage2 = null;
				if (page2 != null)
				{
					bmTiffPage2 = crop8 ( page2 as Bitmap );
				}

				

				// Save the first and second images
                Console.WriteLine(" - Save as TIFF");
				if (tifEncoderInfo != null)
				{
					try
					{
						bmTiffPage1.Save ( memStream, tifEncoderInfo, tifEncoderParametersPage1 );
						if ( bmTiffPage2 != null )
						{
							bmTiffPage1.SaveAdd ( bmTiffPage2, tifEncoderParametersPage2 );
						}
						bmTiffPage1.SaveAdd ( tifEncoderParametersFlush );
					}
					catch (NotImplementedException)
					{
						// Mono's GDI+ (libgdiplus) writes neither 1bpp nor multi-page TIFF: the front
						// page is kept as a plain TIFF of the same black and white pixels.
						memStream = new MemoryStream();
						using (Bitmap plain = new Bitmap(bmTiffPage1))
							plain.Save(memStream, ImageFormat.Tiff);
					}
				}
                Console.WriteLine(" - tidy");
				bmTiffPage1.Dispose ();
				if ( bmTiffPage2 != null )
				{
					bmTiffPage2.Dispose ();
				}
				return memStream;
			} 
			catch( Exception err )
			{
				Console.WriteLine ( err.ToString () );
				Console.WriteLine ( err.StackTrace );
				return null;
			}
			finally
			{
				Console.WriteLine("Stop process image at " + DateTime.Now.ToLongTimeString());

			}


		}

        public Bitmap Crop(Bitmap im, int cropSetting)
        {
            return crop8(im, cropSetting);
        }

		private Bitmap crop8 ( Bitmap bm)
		{
			// Default threshold: a byte column or a row is content only when more than 10 of its
			// bytes are non-zero.
			return crop8 ( bm, 10 );
		}

		/// <summary>
		/// Converts the image to 1 bpp and trims columns and rows whose count of non-zero bytes is
		/// no more than cropSetting. Horizontal steps are whole bytes, so the left edge is always a
		/// multiple of 8 pixels.
		/// </summary>
		private Bitmap crop8 ( Bitmap bmOrig, int cropSetting )
		{
			Bitmap bitonal = null;
			try
			{
				Console.WriteLine("TM.Objects.Tacho.ImpageProcessor.Crop8");
				TimeSpan ts;
				DateTime start = DateTime.Now;

				if ( bmOrig.PixelFormat == PixelFormat.Undefined )
				{
					// An image with an undefined pixel format is returned as it is, uncropped.
					return bmOrig;
				} 
				else if ( bmOrig.PixelFormat != PixelFormat.Format1bppIndexed )
				{
					// ConvertToBitonal returns a new bitmap; the finally block disposes it once
					// the cropped clone exists.
					bitonal = ConvertToBitonal ( bmOrig );
				} 
				else
				{
					// Here bitonal is the caller's own bitmap, which the finally block leaves
					// undisposed.
					bitonal = bmOrig;
				}
				Console.WriteLine("PixelFormat : " + bitonal.PixelFormat.ToString() );

				Console.WriteLine(" - stage 1");
				Rectangle rect = new Rectangle ( 0,0, bitonal.Width, bitonal.Height );
				// The lock uses the source pixel format, so each byte read below holds 8 pixels;
				// with a format other than 1 bpp the counts are per byte, not per 8 pixels.
				BitmapData bitmapData = bitonal.LockBits(rect, ImageLockMode.ReadOnly, bitonal.PixelFormat);

				int stride = bitmapData.Stride;
				// A bottom-up bitmap reports a negative stride; Width / 8 is used then. For widths
				// not divisible by 8 this drops the last part-byte.
				if ( stride < 0)
				{
					stride = bitonal.Width / 8;
				}

				// One counter per byte column, not per pixel: a 1000 px wide row with a 128-byte
				// stride gives 128 columns.
				int[] verticals = new int [ stride ];
				int[] horizontals = new int [ bitonal.Height ];
				IntPtr bitmapBuffer = bitmapData.Scan0;
				int bytePosition = 0;
				// Scan0 is read as one run of Height * stride bytes. That holds for a positive
				// stride, where rows include their padding bytes.
				for ( int hh = 0; hh < bitmapData.Height ; hh ++ )
				{
					int countInLine = 0;
					for ( int ss = 0; ss < stride; ss ++ )
					{
						// In a 1 bpp indexed image, set bits are normally the white palette entry,
						// so a non-zero byte is a byte with at least one white pixel.
						if ( Marshal.ReadByte ( bitmapBuffer, bytePosition ) != 0 )
						{
							verticals[ss] ++;
							countInLine ++;
						}
						bytePosition ++;
					}
					// Each row counts bytes with any set bit, not single pixels.
					horizontals [hh] = horizontals [hh] + countInLine;
				}
				bitonal.UnlockBits ( bitmapData );

				int horiz1, horiz2, vert1, vert2;
				horiz1 = 0;
				// When no column or row passes the threshold, these starting values keep the full
				// image.
				horiz2 = bitonal.Width - 1;
				vert1 = 0;
				vert2 = bitonal.Height - 1;
				ts = DateTime.Now.Subtract(start);
				Console.WriteLine(" - stage 2 : " + ts.ToString());

				for ( int ss = 0; ss < verticals.Length; ss++)
				{
					if ( verticals[ss] > cropSetting)
					{
						// Byte column to pixel: column 12 becomes x = 96.
						horiz1 = ss * 8;
						break;
					}
				}
				for ( int ss = verticals.Length - 1; ss >= 0 ; ss--)
				{
					if ( verticals[ss] > cropSetting)
					{
						// The right edge is the first pixel of the last content byte, so up to 7
						// pixels of that byte are cut. Byte column 100 ends the crop at x = 800.
						horiz2 = ss * 8;
						break;
					}
				}

				for ( int hh = 0; hh < horizontals.Length; hh++)
				{
					if ( horizontals[hh] > cropSetting )
					{
						vert1 = hh;
						break;
					}
				}
				for ( int hh = horizontals.Length -1 ; hh >= 0; hh--)
				{
					if ( horizontals[hh] > cropSetting)
					{
						vert2 = hh;
						break;
					}
				}
	
				ts = DateTime.Now.Subtract(start);
				Console.WriteLine(" - stage 3 : " + ts.ToString());

				// Inclusive bounds: horiz1 = 96 and horiz2 = 800 give a width of 705.
				int width = horiz2 - horiz1 + 1;
				int height = vert2 - vert1 + 1;

				// Keeps the rectangle inside the image, because a Clone rectangle past the edge
				// throws.
				width = Math.Min (width, bitonal.Width - horiz1);
				height = Math.Min (height, bitonal.Height - vert1);
				
				Rectangle srcRect = new Rectangle ( horiz1, vert1, width, height );

				// Clone copies the pixels into a new bitmap, so im stays usable after bitonal is
				// disposed in the finally block.
				Bitmap im = bitonal.Clone ( srcRect, bitonal.PixelFormat);

				ts = DateTime.Now.Subtract(start);
				Console.WriteLine(" - stage 4 : " + ts.ToString());
				return im;
			}
			catch ( Exception ex )
			{
				Console.WriteLine ( "******************" );
				Console.WriteLine ( "Error at ImageProcessor.Crop8()" );
				Console.WriteLine ( ex.Message );
				Console.WriteLine ( ex.StackTrace );
				Console.WriteLine (  );
				TM.Server.tmMessage.LogError ( ex, "ImageProcessor.Crop8()" );
				if ( bitonal != null )
				{
					// A converted bitmap returned here is disposed by the finally block before the
					// caller gets it.
					return ( bitonal );
				}
				return ( bmOrig ) ;
			}
			finally
			{
				if ( bitonal != null && bitonal != bmOrig )
				{
					bitonal.Dispose ();
				}
			}
		
		}

		/// <summary>
		/// Swaps the two pages of a two-page TIFF and crops them: the second page becomes page 1 of
		/// the result. Returns null for any other page count or on error.
		/// </summary>
		public MemoryStream ReorderImageFrames ( Image origImg )
		{
			MemoryStream side0 = new MemoryStream();
			MemoryStream side1 = new MemoryStream();
			try
			{
				if (origImg.GetFrameCount(FrameDimension.Page) == 2)
				{
					
					origImg.SelectActiveFrame(FrameDimension.Page, 0);
					// Each page is written to its own stream, so each page can be loaded as a
					// single-frame Bitmap.
					origImg.Save(side0,ImageFormat.Tiff);
					
					origImg.SelectActiveFrame(FrameDimension.Page, 1);
					origImg.Save(side1, ImageFormat.Tiff);


					Image side0Image = new Bitmap(side0);
					Image side1Image = new Bitmap(side1);
					
					// Page order is swapped on purpose: the second page is passed first.
					return Process(side1Image,side0Image);
				}

				return null;
			}
			catch(Exception e)
			{
				Console.WriteLine(@"Exception");
				Console.WriteLine(e.Message);
				Console.WriteLine(e.StackTrace);
				return null;
			}
			finally
			{
				side0.Close();
				side1.Close();
				side0.Dispose();
				side1.Dispose();
			}
		}


        /// <summary>
        /// Converts any bitmap to 1 bpp. A pixel becomes set (bit 1) when bytes 0 to 2 of its BGRA
        /// value add up to more than THRESHOLD.
        /// </summary>
        public static Bitmap ConvertToBitonal(Bitmap original)
        {
			Bitmap source = null;
            Console.WriteLine("ConvertToBitonal Format1bppIndexed");
			// If original bitmap is not already in 32 BPP, ARGB format, then convert
			if ( original.PixelFormat == PixelFormat.Undefined)
			{
				source = original;
			} 
			else if ( original.PixelFormat != PixelFormat.Format32bppArgb)
			{
				// Any format other than 32 bpp ARGB is redrawn at the same DPI into an ARGB copy,
				// so the loop below can always step 4 bytes per pixel.
				source = new Bitmap ( original.Width, original.Height, PixelFormat.Format32bppArgb);
				source.SetResolution(original.HorizontalResolution, original.VerticalResolution);
				using( Graphics g = Graphics.FromImage(source))
				{
					g.DrawImageUnscaled(original, 0, 0);
				}
			}
			else
			{
				source = original;
			}

			
			BitmapData sourceData = source.LockBits(new Rectangle(0, 0, source.Width, source.Height),
				ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);

			// Copy image data to binary array
			int imageSize = sourceData.Stride * sourceData.Height;
			byte[] sourceBuffer = new byte[imageSize];
			// Copying the whole buffer needs a positive stride; Stride * Height is the full locked
			// area then.
			Marshal.Copy(sourceData.Scan0, sourceBuffer, 0, imageSize);

			// Unlock source bitmap
			source.UnlockBits(sourceData);

			// Create destination bitmap
			Bitmap destination = new Bitmap(source.Width, source.Height,
				PixelFormat.Format1bppIndexed);

			// Lock destination bitmap in memory
			BitmapData destinationData = destination.LockBits(new Rectangle(0, 0,
				destination.Width, destination.Height), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);

			// Create destination buffer
			imageSize = destinationData.Stride * destinationData.Height;
			byte[] destinationBuffer = new byte[imageSize];

			int sourceIndex = 0, destinationIndex = 0;
			byte pixel = 0;

			// Iterate lines
			int srcStride = sourceData.Stride;
			int dstStride = destinationData.Stride;
			int height = source.Height;
			int width = source.Width;
			// The sum of three bytes runs from 0 to 765, so 500 means an average of about 167
			// each.
			int THRESHOLD = 500;

			for (int y = 0; y < height; y++)
			{
				sourceIndex = y * srcStride;
				destinationIndex = y * dstStride;
				pixel = 0;
				// Pixels are packed from the high bit down: the first pixel of each group of 8 is
				// bit 0x80.
				byte mask = 0x80; //128;

				for (int x = 0; x < width; x++)
				{
					// Compute luminance (assuming ARGB format)
					// sourceBuffer[sourceIndex]     is blue;
					// sourceBuffer[sourceIndex + 1] is green
					// sourceBuffer[sourceIndex + 2] is red;
					// sourceBuffer[sourceIndex + 3] is alpha;

					if (sourceBuffer[sourceIndex] +
						sourceBuffer[sourceIndex + 1] +
						sourceBuffer[sourceIndex + 2] > THRESHOLD)
					{
						pixel += mask;
					}
					
					if (mask == 1)
					{
						destinationBuffer[destinationIndex] = pixel;
						destinationIndex++;
						pixel = 0;
						mask = 0x80;
					}
					else
					{
						mask = (byte)(mask >> (byte)1);
					}

					sourceIndex += 4;
				}

				// Writes the last part-filled byte of a row when the width is not a multiple of 8;
				// unused low bits stay 0.
				if (mask != 0x80)
				{
					destinationBuffer[destinationIndex] = pixel;
				}

			}

			Marshal.Copy(destinationBuffer, 0, destinationData.Scan0, imageSize);
			destination.UnlockBits(destinationData);

			// Only the temporary ARGB copy is disposed; the caller keeps and owns original.
			if (source != original)
			{
				source.Dispose();
			}

			return destination;
        }

	}
}
