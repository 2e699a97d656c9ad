/*
 * Checks OmniCrypt against a fixed ciphertext both ways, how passwords are fitted to eight
 * characters, which inputs raise CryptographicException, and that ZeroMemory clears a pinned
 * array.
 */
using System;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using OmniCryptor;
using Xunit;

public class OmniCryptTests
{
	// Made with: openssl enc -des-cbc -K hex("secret**") -iv hex("12345678")
	const string Cipher = "900CB01714738D57E8C6C3524DCE87C8";
	readonly byte[] plain = Encoding.ASCII.GetBytes("attack at dawn");
	readonly OmniCrypt crypt = new OmniCrypt();

	[Fact]
	public void EncryptGivesKnownCipher()
	{
		Assert.Equal(Cipher, Convert.ToHexString(crypt.EncryptBytes(plain, "secret", "12345678")));
	}

	[Fact]
	public void DecryptGivesInputBack()
	{
		Assert.Equal(plain, crypt.DecryptBytes(Convert.FromHexString(Cipher), "secret", "12345678"));
	}

	[Fact]
	public void PasswordIsPaddedAndCutToEight()
	{
		// A short password must give the same result as that password padded with asterisks to
		// eight characters, as in the key above.
		Assert.Equal(crypt.EncryptBytes(plain, "pw******", "12345678"), crypt.EncryptBytes(plain, "pw", "12345678"));
		// Only the first eight characters count, so a longer password encrypts like its prefix.
		Assert.Equal(crypt.EncryptBytes(plain, "longpass", "12345678"), crypt.EncryptBytes(plain, "longpassword", "12345678"));
	}

	[Fact]
	public void WrongPasswordOrKeyThrows()
	{
		Assert.Throws<CryptographicException>(() => crypt.DecryptBytes(Convert.FromHexString(Cipher), "wrong", "12345678"));
		// A third argument one character short of eight must fail even when encrypting.
		Assert.Throws<CryptographicException>(() => crypt.EncryptBytes(plain, "secret", "1234567"));
	}

	[Fact]
	public void ZeroMemoryWipesPinnedBytes()
	{
		byte[] secret = Encoding.ASCII.GetBytes("secret");
		GCHandle handle = GCHandle.Alloc(secret, GCHandleType.Pinned);
		OmniCrypt.ZeroMemory(handle.AddrOfPinnedObject(), secret.Length);
		handle.Free();
		Assert.All(secret, b => Assert.Equal(0, b));
	}
}
