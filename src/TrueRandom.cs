/*
 * Returns an integer from 0 to rangeMax - 1 built from four cryptographic random bytes, or 0 when
 * rangeMax is zero or negative.
 */
using UnityEngine;

public class TrueRandom : MonoBehaviour
{
    public static int GetRanom(int rangeMax)
    {
        int Ranom = 0;

        if (rangeMax <= 0)
        { Ranom = 0; }
        else
        {
            byte[] rngBytes = new byte[4];
            new System.Security.Cryptography.RNGCryptoServiceProvider().GetBytes(rngBytes);

            Ranom = System.BitConverter.ToInt32(rngBytes, 0);

            // C# remainder keeps the sign of the dividend, so the result lies between -(rangeMax -
            // 1) and rangeMax - 1. Negating maps it into 0 to rangeMax - 1; for example, -7 % 4 =
            // -3 becomes 3.
            Ranom %= (rangeMax);
            if (Ranom < 0)
            {
                Ranom = -Ranom;
            }
        }

        return Ranom;
    }
}
