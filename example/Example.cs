/*
 * Encrypts the first argument, decrypts it with the same two further arguments, then wipes and
 * reprints the result.
 */
#:project ../src/OmniCryptor.csproj
using System;
using System.Runtime.InteropServices;
using System.Text;
using OmniCryptor;

OmniCrypt crypt = new OmniCrypt();
byte[] encrypted = crypt.EncryptBytes(Encoding.ASCII.GetBytes(args[0]), args[1], args[2]);
Console.WriteLine(Convert.ToHexString(encrypted));
byte[] decrypted = crypt.DecryptBytes(encrypted, args[1], args[2]);
Console.WriteLine(Encoding.ASCII.GetString(decrypted));
// Pinning holds the array still while ZeroMemory writes through its raw address.
GCHandle handle = GCHandle.Alloc(decrypted, GCHandleType.Pinned);
OmniCrypt.ZeroMemory(handle.AddrOfPinnedObject(), decrypted.Length);
handle.Free();
Console.WriteLine(Convert.ToHexString(decrypted));
