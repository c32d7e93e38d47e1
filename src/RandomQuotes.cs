/*
 * Shows a randomly chosen entry of quotes in the Text on this object.
 */
using UnityEngine;
using UnityEngine.UI;

public class RandomQuotes : MonoBehaviour {

	public string [] quotes;
	
	public void RandomizeQuote()
	{
		int r = Random.Range (0, quotes.Length);
		this.GetComponent<Text> ().text = quotes [r];
	}
}
