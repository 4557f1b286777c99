using System;
using System.Drawing;
using System.IO;
using System.Runtime;

namespace Valmenex.ValmenexDB
{
	/// <summary>
    /// This static class defines two commonly used wrapper functions for
    /// converting an image object to a string.
    /// </summary>
    public static class ImageByteConverter
    {
        #region GetBytes
        /// <summary>
        /// This function takes in an Image object and then returns a byte
        /// array for exporting.  Since the source image could be null, this
        /// function will return a valid empty byte array for ease of integration
        /// tasks.  If it didn't, the calling function would have to be surrounded
        /// by an ungainly IsNull() if statement, which I find it is easier to
        /// encapsulate this into the function itself.
        /// </summary>
        /// <param name="image"></param>
        /// <returns></returns>
        public static byte[] GetBytes(Image image)
        {
            // A null image gives an empty array, never null.
            var byteArray = new byte[0];

            if (image != null)
            {
                // The lock only holds off other code that also locks this image object. The PNG is
                // written from a clone, not from the caller's image.
                lock (image)
                {
                    using (var clonedImage = (Image)image.Clone())
                    {
                        var stream = new MemoryStream();
                        clonedImage.Save(stream,
                            System.Drawing.Imaging.ImageFormat.Png);
                        // MemoryStream.ToArray still returns the written bytes after Close.
                        stream.Close();
                        byteArray = stream.ToArray();
                    } //End using (clonedImage)
                } //End lock (image)

            }//End if ( image != null ) 

            return byteArray;
        }
        #endregion

        #region GetImage
        /// <summary>
        /// Returns an Image object that was constructed from a byte array.
        /// This routine wraps around several allocation routines that have
        /// triggered program errors.
        /// </summary>
        /// <param name="imageData"></param>
        /// <returns></returns>
        public static Bitmap GetImageEX(byte[] imageData)
        {
            // Null or empty data returns null instead of throwing.
            if (imageData != null && imageData.Length > 0)
            {
                // GDI+ may read from the stream for the bitmap's whole life, so it is left open.
                var memoryStream = new MemoryStream(imageData);
                try
                {
                    return new Bitmap(memoryStream);
                }
                catch (OutOfMemoryException)
                {
                    // The large object heap is compacted once, during the forced full blocking
                    // collection, to make room for big buffers. GDI+ also raises
                    // OutOfMemoryException for data it cannot decode. In that case the retry
                    // throws again and the exception reaches the caller. The retry reads the
                    // stream again from its start.
                    GCSettings.LargeObjectHeapCompactionMode =
                        GCLargeObjectHeapCompactionMode.CompactOnce;
                    GC.Collect(GC.MaxGeneration,
                               GCCollectionMode.Forced, true);
                    memoryStream.Position = 0;
                    return new Bitmap(memoryStream);
                } //End try...catch
            }//End if ( imageData.Length > 0 )
            return null;
        }

        /// <summary>
        /// Text that is not valid base64 becomes an empty array, so this overload returns null
        /// instead of throwing.
        /// </summary>
        public static Bitmap GetImageEX(string imageData)
        {
            return GetImageEX(GetBytesFromString(imageData));
        }
        #endregion        

        #region Static Utility Routines --
        public static byte[] GetBytesFromString(string imageString)
        {
            try
            {
                // Any decoding failure, including a null string, returns an empty array.
                return Convert.FromBase64String(imageString);
            }
            catch
            {
                return new byte[0];
            } //End try...catch
        }
        #endregion

    } //End class ImageByteConverter
}
