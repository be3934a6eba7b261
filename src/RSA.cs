using System;
using System.Numerics;
using UnityEngine;

/// <summary>
/// RSA over single bytes with seven small key pairs; each byte m becomes c = m^e mod n, written in
/// two bytes (high byte first), so input of any length decodes to exactly the original bytes.
/// </summary>
public class RSA : MonoBehaviour
{
    // n = p * q above 255, public e, private d with e * d = 1 mod (p - 1)(q - 1).
    static readonly int[,] keys =
    {
        { 323, 5, 173 },     // 17 * 19
        { 667, 5, 493 },     // 23 * 29
        { 1147, 7, 463 },    // 31 * 37
        { 1763, 11, 611 },   // 41 * 43
        { 2491, 5, 957 },    // 47 * 53
        { 3599, 7, 2983 },   // 59 * 61
        { 4757, 13, 1777 },  // 67 * 71
    };

    public byte[] EncodeWithKey(byte[] plain, int key)
    {
        return Encode(plain, key);
    }

    public byte[] DecodeWithKey(byte[] cipher, int key)
    {
        return Decode(cipher, key);
    }

    /// <summary>Byte i is encoded with key i mod 7.</summary>
    public byte[] Encode(byte[] plain)
    {
        return Encode(plain, -1);
    }

    public byte[] Decode(byte[] cipher)
    {
        return Decode(cipher, -1);
    }

    /// <summary>A key below 0 takes all seven in turn.</summary>
    byte[] Encode(byte[] plain, int key)
    {
        byte[] cipher = new byte[plain.Length * 2];
        for (int i = 0; i < plain.Length; i++)
        {
            int k = key < 0 ? i % 7 : key;
            int c = (int)BigInteger.ModPow(plain[i], keys[k, 1], keys[k, 0]);
            cipher[2 * i] = (byte)(c >> 8);
            cipher[2 * i + 1] = (byte)c;
        }
        return cipher;
    }

    byte[] Decode(byte[] cipher, int key)
    {
        byte[] plain = new byte[cipher.Length / 2];
        for (int i = 0; i < plain.Length; i++)
        {
            int k = key < 0 ? i % 7 : key;
            int c = (cipher[2 * i] << 8) | cipher[2 * i + 1];
            plain[i] = (byte)(int)BigInteger.ModPow(c, keys[k, 2], keys[k, 0]);
        }
        return plain;
    }
}
