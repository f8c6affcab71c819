/*
 * Exposes a player reference through a static instance; the last Awake sets it.
 */
using UnityEngine;

public class playermanager : MonoBehaviour
{
    public static playermanager instance;

    public GameObject player;

    void Awake()
    {
        instance = this;
    }
}
