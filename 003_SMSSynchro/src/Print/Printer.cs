using System;
using System.IO;

namespace VoucherImageDll.Print
{
    class Printer
    {
        // Sends the raw bytes to the printer share (\\MACHINE\printerName), bufferSize bytes at a time.
        // The format is the one the service rendered the image in; the printer takes the bytes as they are.
        public static void Print(string printerName, byte[] data, string format, string bufferSize)
        {
            // bufferSize must parse as a positive int. int.Parse throws on other text, and a chunk
            // of zero would never advance the offset.
            int chunk = int.Parse(bufferSize);
            using (FileStream printer = new FileStream(printerName, FileMode.Create, FileAccess.Write))
            {
                for (int offset = 0; offset < data.Length; offset += chunk)
                {
                    // The last write is shortened: 10 bytes with a chunk of 4 go out as 4, 4 and
                    // 2.
                    printer.Write(data, offset, Math.Min(chunk, data.Length - offset));
                    printer.Flush();
                }
            }
        }
    }
}
