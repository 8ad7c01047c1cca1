using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DetermineBoxSize : MonoBehaviour {
	private float lineHeight = 17;
	private float padding = 8;
	private float desiredWidth = 85;

	// Use this for initialization
	void Start () {
	
	}

	public void SetCorrectWidth()
	{
		StartCoroutine("NextFrameTest");
	}

	/// <summary>
	/// Waits a frame so layout has run, shrinks to 16 wide, then waits again so preferred sizes
	/// match that width.
	/// </summary>
	IEnumerator NextFrameTest()
	{
		yield return null;
		GetComponent<RectTransform>().SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 16);
		yield return null;
		
		RectTransform rt = GetComponent<RectTransform>();

		//If width is too small, while the mininum preferred width is greater than the current width keep expanding until ti fitts
		if(desiredWidth > LayoutUtility.GetPreferredWidth(rt))
		{
			rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, LayoutUtility.GetPreferredWidth(rt));
			yield return null;
		}
		else
		{
			// Widens one unit per frame until the text fits in three lines plus padding (17*3 +
			// 8*2 = 67) or the width reaches 142.
			while(LayoutUtility.GetPreferredHeight(rt) > lineHeight * 3 + padding * 2 && rt.rect.width < 142)
			{
				rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, rt.rect.width + 1);
				yield return null;
			}
			yield return null;
		}
	}
}
