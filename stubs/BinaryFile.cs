// Stand-in for the BinaryFile library: reads the images kept one after another in a binary file.
// File format: a sequence of records; each record is a 4-byte little-endian Int32 length
// followed by that many bytes of an image file (GIF or PNG).
using System;
using System.Drawing;
using System.IO;

namespace BinaryFile
{
    public class BinaryFile
    {
        private readonly Stream stream;

        // The second argument is kept for the caller's sake; records are always little-endian.
        public BinaryFile(Stream stream, bool littleEndian)
        {
            this.stream = stream;
        }

        // Returns the next image of the file; throws EndOfStreamException when none is left.
        public Bitmap RetrieveImage()
        {
            byte[] head = ReadBytes(4);
            int length = head[0] | (head[1] << 8) | (head[2] << 16) | (head[3] << 24);
            if (length <= 0)
                throw new InvalidDataException("Bad image record length " + length + ".");
            byte[] data = ReadBytes(length);
            using (MemoryStream memory = new MemoryStream(data))
            using (Image image = Image.FromStream(memory))
            {
                return new Bitmap(image);
            }
        }

        private byte[] ReadBytes(int count)
        {
            byte[] buffer = new byte[count];
            int done = 0;
            while (done < count)
            {
                int n = stream.Read(buffer, done, count - done);
                if (n <= 0)
                    throw new EndOfStreamException("No more images in the file.");
                done += n;
            }
            return buffer;
        }
    }
}
