/*
 * Holds nine coin purchase amounts, indexed 0 to 8 to match CoinPurchasesCount.
 */
using UnityEngine;
using calvovo;

public class CoinsTableScript : MonoBehaviour
{
    public const int CoinPurchasesCount = 9;
    public TextMesh[] labels;

    public static int[] CoinPurchases = new int[] { 500, 2500, 4000, 100000, 300000, 750000, 1750000, 5000000, 10000000 };

    void Start()
    {
    }
}
