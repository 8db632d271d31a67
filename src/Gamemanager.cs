/*
 * Holds static level-completion flags and coin counts shared across all instances.
 */
using UnityEngine;

[System.Serializable]
public class GameManager : MonoBehaviour {

	static public bool lvl1complete;
	static public bool lvl2complete;	

	static public int coins;
	static public int totalCoins;
}
