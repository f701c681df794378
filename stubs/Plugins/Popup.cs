// Stand-in for the Popup utility script: a drop-down list drawn with GUI.Button; List answers true
// when an entry is picked.
using UnityEngine;

public static class Popup
{
	public static bool List(Rect position, ref bool showList, ref int listEntry, GUIContent buttonContent, GUIContent[] listContent, GUIStyle buttonStyle, GUIStyle boxStyle, GUIStyle listStyle)
	{
		if (showList)
		{
			for (int i = 0; i < listContent.Length; i++)
			{
				Rect entry = new Rect(position.x, position.y + (i + 1) * position.height, position.width, position.height);
				if (GUI.Button(entry, listContent[i].text))
				{
					listEntry = i;
					showList = false;
					return true;
				}
			}
		}
		if (GUI.Button(position, buttonContent.text)) showList = !showList;
		return false;
	}
}
