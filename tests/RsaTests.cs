/*
 * Tests the RSA component's round trips with each of the seven keys and with its mixed scheme, and
 * runs TestRSA's self-check in one frame. allBytes holds every byte value, so each one must come
 * back unchanged.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class RsaTests : Scene
{
    static readonly byte[] allBytes = Enumerable.Range(0, 256).Select(i => (byte)i).ToArray();

    [Fact]
    public void TestRsaFindsEveryKeyAndTheFileRoundTripValid()
    {
        File.WriteAllText("RSATest.txt", "Grüße, RSA!");
        GameObject go = new GameObject("rsa");
        // TestRSA's rsa field is linked before the frame runs, because the self-check uses it.
        Add<TestRSA>(go).rsa = Add<RSA>(go);
        // One frame with an empty input line, and everything it prints is collected.
        Run("");
        for (int key = 0; key < 7; key++)
            Assert.Contains("The key " + key + " is valid", Output);
        Assert.Contains("FinishedRSATest", Output);
        Assert.Contains("The operation was valid\nFinishedRSATest2", Output);
        // The decrypted copy must match the source byte for byte, including the non-ASCII
        // characters.
        Assert.Equal(File.ReadAllBytes("RSATest.txt"), File.ReadAllBytes("RSATestK.txt"));
    }

    [Fact]
    public void EveryKeyAndTheMixedSchemeRoundTripAllBytesAndNone()
    {
        RSA rsa = Add<RSA>(new GameObject("rsa"));
        for (int key = 0; key < 7; key++)
        {
            byte[] cipher = rsa.EncodeWithKey(allBytes, key);
            // Only the first 256 bytes are compared, because the cipher may be longer than the
            // input.
            Assert.NotEqual(allBytes, cipher.Take(256));
            Assert.Equal(allBytes, rsa.DecodeWithKey(cipher, key));
            // Empty input must also round-trip to empty.
            Assert.Empty(rsa.DecodeWithKey(rsa.EncodeWithKey(new byte[0], key), key));
        }
        // The mixed Encode must differ from encoding with key 0 alone.
        Assert.NotEqual(rsa.EncodeWithKey(allBytes, 0), rsa.Encode(allBytes));
        Assert.Equal(allBytes, rsa.Decode(rsa.Encode(allBytes)));
        Assert.Empty(rsa.Decode(rsa.Encode(new byte[0])));
    }

    [Fact]
    public void AnotherKeyDoesNotDecode()
    {
        RSA rsa = Add<RSA>(new GameObject("rsa"));
        Assert.NotEqual(allBytes, rsa.DecodeWithKey(rsa.EncodeWithKey(allBytes, 2), 3));
        // Output from the mixed scheme must not decode with key 0.
        Assert.NotEqual(allBytes, rsa.DecodeWithKey(rsa.Encode(allBytes), 0));
    }
}
