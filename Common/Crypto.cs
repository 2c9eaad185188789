using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Common
{
    /// <summary>
    /// Common encryption module. 
    /// </summary>
    public class Crypto
    {
        #region Enum

        /// <summary>
        /// Encryption provider.
        /// </summary>
        public enum SymmProvEnum
        {
            //
            // Declare your service provider here:
            //
            DES,
            RC2,
            Rijndael
        }

        #endregion

        #region Class attributes and variables

        // Store the key and initilization vector for this cryptography service provider.
        private byte[] _Key;
        private byte[] _IV;

        // Declare the cryptography service provider:
        private SymmetricAlgorithm mobjCryptoService;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="NetSelected">Enum of type SymmProvEnum.</param>
        public Crypto(SymmProvEnum NetSelected)
        {
            //
            // Instantiate the desired service provider such that:
            //
            switch (NetSelected)
            {
                case SymmProvEnum.DES:
                    this.mobjCryptoService = new DESCryptoServiceProvider();
                    break;
                case SymmProvEnum.RC2:
                    this.mobjCryptoService = new RC2CryptoServiceProvider();
                    break;
                case SymmProvEnum.Rijndael:
                    this.mobjCryptoService = new RijndaelManaged();
                    break;
            }
        }

        // Constructor accepts any .NET service provider:
        //	If the overload constructor has only one parameter, which is an
        //		instance of the abstract SymmetricAlgorithm class -or- a type derived from
        //		this class, such as: DESCryptoServiceProvider, RC2CryptoServiceProvider, or
        //		RijndaelManaged, the calling code can pass that instance to the
        //		constructor:
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ServiceProvider">Instance of SymmetricAlgorithm class or any of its derived class.</param>
        public Crypto(SymmetricAlgorithm ServiceProvider)
        {
            this.mobjCryptoService = ServiceProvider;
        }

        #endregion

        /// <summary>
        /// Sets the phrase to use for deriving the Key (and initialization vector,
        ///  IV) for the symmetric algorithm. The phrase can be any string.  However,
        /// the length of the phrase cannot exceed the length in bytes of the
        /// cryptographic service provider's largest key size.
        /// </summary>
        /// <param name="Phrase">String to use as encryption key</param>
        /// <returns></returns>
        private byte[] GetLegalKey(string Phrase)
        {
            string sTemp;

            // Store the phrase:
            string strInput = Phrase;

            if (this.mobjCryptoService.LegalKeySizes.Length > 0)
            {
                //
                // Key sizes:
                //
                int highKeySize = 0;

                int maxKeySize =
                    this.mobjCryptoService.LegalKeySizes[0].MinSize;

                for (; (strInput.Length*8) >
                       maxKeySize;
                       maxKeySize +=
                           this.mobjCryptoService.LegalKeySizes[0].SkipSize)
                {
                    highKeySize = maxKeySize;
                }

                sTemp = strInput.PadRight(maxKeySize/8, ' ');
            }
            else
            {
                sTemp = strInput;
            }

            //
            // Store the padded phrase back into Phrase:
            //
            Phrase = sTemp;

            // 24 key bytes, or fewer where the provider's largest key is smaller (DES, RC2); the
            // IV is one block of the provider.
            this._Key = new byte[Math.Min(24, this.mobjCryptoService.LegalKeySizes[0].MaxSize/8)];
            this._IV = new byte[this.mobjCryptoService.BlockSize/8];

            // Convert the encryption phrase to a byte array:
            byte[] byteInput = (new ASCIIEncoding()).GetBytes(Phrase);

            // Compute the hash of the input phrase:
            SHA384Managed hashValueInput = new SHA384Managed();
            hashValueInput.ComputeHash(byteInput);

            // Calculate the hash:
            byte[] byteOutput = hashValueInput.Hash;

            // Generate the key and initialization vector:
            for (int x = 0; x < this._Key.Length; x++)
            {
                this._Key[x] = byteOutput[x];
            }

            for (int x = 24; x < 24 + this._IV.Length; x++)
            {
                this._IV[x - 24] = byteOutput[x];
            }

            return this._Key;
        }

        /// <summary>
        /// Encrypt the Source string using the Key string.
        /// Key can be any string. Output is a ByteToString of the result.
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string Encrypting(string Source, string Key)
        {
            // Prepare the source string as bytes:
            byte[] bytIn = System.Text.Encoding.UTF8.GetBytes(Source);
            // Instantiate a new MemoryStream object to contain the encrypted bytes: 
            MemoryStream memoryStream = new MemoryStream();

            // Retrieve the (secret) key and IV that will be used to
            //  encrypt the input:
            this.GetLegalKey(Key);

            // Create a symmetric encryptor:
            this.mobjCryptoService.Key = this._Key;
            this.mobjCryptoService.IV = this._IV;

            ICryptoTransform updEncryptor =
                this.mobjCryptoService.CreateEncryptor();

            // Create a CryptoStream using the MemoryStream 
            // and the encryptor.
            //
            CryptoStream cryptStream =
                new CryptoStream(memoryStream,
                                 updEncryptor,
                                 CryptoStreamMode.Write);

            // Write the encrypted information to the stream. Flush the information
            // when done to ensure everything is out of the buffer.
            cryptStream.Write(bytIn, 0, bytIn.Length);
            cryptStream.FlushFinalBlock();

            // Read the memorystream out to a byte array
            byte[] bytOut = memoryStream.ToArray();

            // convert the bytOut to a string for transmission
            string strMessageOut = Common.Compress.ByteToString(bytOut);

            // return the encrypted string
            return strMessageOut;
        }

        public byte[] EncryptBlock(byte[] bytIn, string Key)
        {
            // Instantiate a new MemoryStream object to contain the encrypted bytes: 
            MemoryStream memoryStream = new MemoryStream();

            // Retrieve the (secret) key and IV that will be used to
            //  encrypt the input:
            this.GetLegalKey(Key);

            // Create a symmetric encryptor:
            this.mobjCryptoService.Key = this._Key;
            this.mobjCryptoService.IV = this._IV;

            ICryptoTransform updEncryptor =
                this.mobjCryptoService.CreateEncryptor();

            // Create a CryptoStream using the MemoryStream 
            // and the encryptor.
            CryptoStream cryptStream =
                new CryptoStream(memoryStream,
                                 updEncryptor,
                                 CryptoStreamMode.Write);

            // Write the encrypted information to the stream. Flush the information
            // when done to ensure everything is out of the buffer.
            cryptStream.Write(bytIn, 0, bytIn.Length);
            cryptStream.FlushFinalBlock();

            return memoryStream.ToArray();

        }

        /// <summary>
        /// Decrypt the Source string using the Key string. Output is a string
        /// </summary>
        /// <param name="Source"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public string Decrypting(string Source, string Key)
        {
            // Prepare the source string as bytes:
            byte[] bytTest = Common.Compress.StringToByte(Source);
            MemoryStream memStreamIn = new MemoryStream(bytTest, 0, bytTest.Length);

            this.GetLegalKey(Key);

            // Create a symmetric decryptor:
            this.mobjCryptoService.Key = this._Key;
            this.mobjCryptoService.IV = this._IV;

            ICryptoTransform updDecryptor =
                this.mobjCryptoService.CreateDecryptor();

            // Create a CrytoStream using the MemoryStream
            // and the decryptor.
            CryptoStream cryptStreamIn = new CryptoStream(memStreamIn,
                                                          updDecryptor,
                                                          CryptoStreamMode.Read);

            // Create a StreamReader using the crypto stream as the source.
            StreamReader rdrPlainSource = new StreamReader(cryptStreamIn);

            // Return the dencrypted string:
            return rdrPlainSource.ReadToEnd();
        }

        /// <summary>
        /// Decrypt the bytIn block using the Key string. Output is a byte array
        /// </summary>
        /// <param name="bytIn"></param>
        /// <param name="Key"></param>
        /// <returns></returns>
        public byte[] DecryptBlock(byte[] bytIn, string Key)
        {
            // Prepare the target string as bytes:
            byte[] bytTest = new byte[1024*128];
            MemoryStream memStreamIn = new MemoryStream(bytIn, 0, bytIn.Length);

            // Retrieve the (secret) key and IV that will be used to
            //  encrypt the input:
            this.GetLegalKey(Key);

            // Create a symmetric decryptor:
            this.mobjCryptoService.Key = this._Key;
            this.mobjCryptoService.IV = this._IV;

            ICryptoTransform updDecryptor =
                this.mobjCryptoService.CreateDecryptor();

            // Create a CrytoStream using the MemoryStream
            // and the decryptor.
            CryptoStream cryptStreamIn = new CryptoStream(memStreamIn,
                                                          updDecryptor,
                                                          CryptoStreamMode.Read);

            // Read until the stream ends: one Read may return less than there is.
            MemoryStream memStreamOut = new MemoryStream();
            int iRead;
            while ((iRead = cryptStreamIn.Read(bytTest, 0, bytTest.Length)) > 0)
                memStreamOut.Write(bytTest, 0, iRead);

            // Return the dencrypted bytes:
            return memStreamOut.ToArray();
        }
    }
}
