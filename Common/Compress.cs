/*
 * Wraps QuickCompression from Xceed.Compression for deflate compression, and converts between
 * bytes and lowercase hex text. PackString and UnPackString add a UTF-8 step on top of PackData
 * and UnPackData. BririRoKey chains PackData with ByteToString, and StringToByte with UnPackData.
 * Every compression call sets Licenser.LicenseKey just before it uses the library. Failures are
 * reported by returning null, so callers must check the result.
 */
using System;
using System.Text;
using Xceed.Compression;

namespace Common
{
    public class Compress
    {
        public Compress()
        {
        }

        ///<summary>
        ///Compresses input string and converts the results to a byte array.
        ///<param name="strInput">string that will be converted</param>
        ///</summary>
        ///<returns>deflate compressed byte array of strInput. returns null on failure</returns>
        public static byte[] PackString(string strInput)
        {
            try
            {
                // A null strInput throws here and is caught below, so the method returns null.
                byte[] bytString = Encoding.UTF8.GetBytes(strInput);
                byte[] bytOut = PackData(bytString);
                return bytOut;
            }
            catch
            {
                return null;
            }
        }

        ///<summary>
        ///Decompresses input byte array into a string assumes UTF-8 representation, as PackString writes
        ///<param name="bytInput">array to be converted to string representation</param>
        ///</summary>
        ///<returns>string that is of the UTF-8 representation of bytInput, returns null on failure</returns>
        public static string UnPackString(byte[] bytInput)
        {
            string strOutput = "";

            try
            {
                // If UnPackData returns null, reading bytData.Length throws, and the catch returns
                // null.
                byte[] bytData = UnPackData(bytInput);
                strOutput = Encoding.UTF8.GetString(bytData, 0, bytData.Length);
                return strOutput;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Compresses input byte array using deflate. Returns the result
        /// </summary>
        /// <param name="bytData">byte array containing data to be compressed</param>
        /// <returns>deflate compressed byte array of bytData. returns null on failure</returns>
        public static byte[] PackData(byte[] bytData)
        {
            try
            {
                Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
                // Only CompressionException becomes null; any other exception reaches the caller.
                return QuickCompression.Compress(bytData, CompressionMethod.Deflated,
                                                 CompressionLevel.Highest);
            }
            catch (CompressionException)
            {
                return null;
            }
        }

        /// <summary>
        /// Compresses input byte array using deflate. Returns the result
        /// </summary>
        /// <param name="bytData">byte array containing data to be compressed</param>
        /// <param name="size">Size of the block to compress</param>
        /// <returns>deflate compressed byte array of bytData. returns null on failure</returns>
        public static byte[] PackDataBlock(byte[] bytData, int size)
        {
            try
            {
                Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
                // Compresses only the first size bytes, starting at offset 0, and uses Normal
                // rather than Highest level.
                return QuickCompression.Compress(bytData, 0, size, CompressionMethod.Deflated, CompressionLevel.Normal);
            }
            catch (CompressionException)
            {
                return null;
            }
        }

        /// <summary>
        /// Uncompress the provided bytInput array using deflate. Returns null when
        /// a CompressionException occurs.
        /// </summary>
        /// <param name="bytInput">the array containing the compressed data input</param>
        /// <returns>The decompressed data</returns>
        public static byte[] UnPackData(byte[] bytInput)
        {
            try
            {
                Licenser.LicenseKey = "XXXXX-XXXXX-XXXXX-XXXX";
                // Expects input produced by PackData or PackDataBlock, since both use the Deflated
                // method.
                return QuickCompression.Decompress(bytInput, CompressionMethod.Deflated);
            }
            catch (CompressionException)
            {
                return null;
            }
        }

        /// <summary>
        /// Returns a string representation of bytArray
        /// </summary>
        /// <param name="bytArray">array to convert to a string</param>
        /// <returns>string that is the hex representation of bytArray</returns>
        public static string ByteToString(byte[] bytArray)
        {
            int x;
            string strResult = "";

            for (x = 0; x < bytArray.Length; x++)
                strResult += Convert.ToString(bytArray[x], 16).PadLeft(2, '0');

            return strResult;
        }

        /// <summary>
        /// Returns a byte array representation of strData
        /// </summary>
        /// <param name="strData">string to convert to byte array</param>
        /// <returns>byte array that is the string passed as strData</returns>
        public static byte[] StringToByte(string strData)
        {
            int x;
            // An odd trailing character is ignored, because the loop below stops at Length - 1.
            byte[] bytRet = new byte[strData.Length/2];

            for (x = 0; x < strData.Length - 1; x += 2)
                bytRet[x/2] = Convert.ToByte(strData.Substring(x, 2), 16);

            return bytRet;
        }
    }
}
