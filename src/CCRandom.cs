/*
 * Static random helpers: the int and float Range overloads reseed Unity's global generator from
 * four cryptographically random bytes before each draw, the parameterless Range seeds a fresh
 * System.Random the same way, and Bool draws from Unity's generator without reseeding.
 */
using System;
using System.Security.Cryptography;
using UnityEngine;


public class CCRandom
{
    public CCRandom()
    {
        
    }


    public static bool Bool
    {
        get { return UnityEngine.Random.Range(0f, 2f) >= 1f; }
    }


    // return min <= N < max 
    public static int Range(int min, int max)
    {
        UnityEngine.Random.seed = GetRandomSeed();
        return UnityEngine.Random.Range(min, max);
    }
    
    // return min <= N <= max 
    public static float Range(float min, float max)
    {
        UnityEngine.Random.seed = GetRandomSeed();
        return UnityEngine.Random.Range(min, max);
    }

    // return 0 <= N < int.MaxValue
    public static int Range()
    {
        var random = new System.Random(GetRandomSeed());
        return random.Next();
    }

    public static int GetRandomSeed()
    {
        using (var rngCsp = new RNGCryptoServiceProvider())
        {
            var bytes = new byte[4];
            rngCsp.GetBytes(bytes);
            // The four bytes can form any int, negatives included, and each one is accepted as a
            // seed.
            return BitConverter.ToInt32(bytes, 0);
        }
    }
}
