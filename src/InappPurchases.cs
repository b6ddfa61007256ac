/*
 * Holds the purchase buttons a scene wires into it, nothing else.
 */
using UnityEngine;

public class InappPurchases : MonoBehaviour
{
    public GameObject[] inapp;
}
