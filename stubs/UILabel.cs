// Stand-in for NGUI's UILabel (an asset-store package): the text a label shows.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text;
}
