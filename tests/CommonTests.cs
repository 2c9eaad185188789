/*
 * Round-trip checks for the Common helpers. A BririRoKey built from two IDs must parse back to the
 * same IDs from its KeyString, and Compress must restore strings, including non-ASCII text, and
 * give null for bytes that are not deflate data. Crypto must decrypt what it encrypted with the
 * same phrase, from the same or a fresh instance and for every SymmProvEnum value.
 */
using System;
using System.Text;
using Common;
using Xunit;

namespace FrontEnd.Tests
{
	public class CommonTests
	{
		[Fact]
		public void BririRoKeyPacksIssuerAndTicketIntoAKeyThatUnpacksToTheSameIds()
		{
			BririRoKey packed = new BririRoKey(123456789UL, 987654321UL);
			Assert.True(packed.valid);

			BririRoKey unpacked = new BririRoKey(packed.KeyString);
			Assert.True(unpacked.valid);
			Assert.Equal(123456789UL, unpacked.fcid);
			Assert.Equal(987654321UL, unpacked.ftid);
		}

		[Fact]
		public void BririRoKeyOfAnInvalidStringIsNotValid()
		{
			// A string that does not parse must leave valid false; an exception here would fail
			// the test.
			Assert.False(new BririRoKey("ffff").valid);
		}

		[Fact]
		public void CompressPacksAndUnpacksAString()
		{
			byte[] packed = Compress.PackString("a ticket, a ticket, a ticket");
			Assert.NotNull(packed);
			Assert.Equal("a ticket, a ticket, a ticket", Compress.UnPackString(packed));
			Assert.Equal("Café für Zoë", Compress.UnPackString(Compress.PackString("Café für Zoë")));
		}

		[Fact]
		public void UnPackDataOfBytesThatAreNotDeflateGivesNull()
		{
			Assert.Null(Compress.UnPackData(new byte[] { 0xff, 0xff, 0xff, 0xff }));
		}

		[Fact]
		public void CryptoDecryptsWhatItEncryptedWithTheLandaVanKey()
		{
			Crypto crypto = new Crypto(Crypto.SymmProvEnum.Rijndael);
			string cipher = crypto.Encrypting("4242", "System");
			Assert.NotEqual("4242", cipher);
			Assert.Equal("4242", new Crypto(Crypto.SymmProvEnum.Rijndael).Decrypting(cipher, "System"));
			Assert.Equal("Café", crypto.Decrypting(crypto.Encrypting("Café", "System"), "System"));
		}

		[Fact]
		public void EachProviderDecryptsWhatItEncryptedInStringsAndBlocks()
		{
			// The block is 200000 random bytes from a fixed seed, so a failure repeats with the
			// same data.
			byte[] block = new byte[200000];
			new Random(7).NextBytes(block);
			foreach (Crypto.SymmProvEnum provider in Enum.GetValues(typeof(Crypto.SymmProvEnum)))
			{
				Crypto crypto = new Crypto(provider);
				Assert.Equal("4242", crypto.Decrypting(crypto.Encrypting("4242", "phrase"), "phrase"));
				Assert.Equal(block, crypto.DecryptBlock(crypto.EncryptBlock(block, "phrase"), "phrase"));
			}
		}
	}
}
