using UnityEngine;

// How many fruits of the kind tagged as fruit are left.
[System.Serializable]
public class FruitAmount {
    public GameObject fruit;
    public int amount;
}
