/*
 * Recolors the attached widget when a selection-change message names one of seven colors; any
 * other value leaves the color as is.
 */
using UnityEngine;

[RequireComponent(typeof(UIWidget))]
[ExecuteInEditMode]
[AddComponentMenu("NGUI/Examples/Set Color on Selection")]
public class SetColorOnSelection : MonoBehaviour
{
	UIWidget mWidget;

	void OnSelectionChange (string val)
	{
		// The widget is looked up on the first message and reused afterward; RequireComponent
		// guarantees it exists.
		if (mWidget == null) mWidget = GetComponent<UIWidget>();

		switch (val)
		{
			case "White":	mWidget.color = Color.white; break;
			case "Red":		mWidget.color = Color.red; break;
			case "Green":	mWidget.color = Color.green; break;
			case "Blue":	mWidget.color = Color.blue; break;
			case "Yellow":	mWidget.color = Color.yellow; break;
			case "Cyan":	mWidget.color = Color.cyan; break;
			case "Magenta":	mWidget.color = Color.magenta; break;
		}
	}
}
