/*
 * In the editor, Reset fills QList.child with Const.MaxQusetion entries by finding an object named
 * Ques_ and renaming it with a zero-padded index. Each pass therefore picks up the next object
 * that has not yet been renamed.
 */
using UnityEngine;

public class QList_Assigner : MonoBehaviour
{	
	void Reset()
	{		
		int childNum = Const.MaxQusetion;
		QList list = GetComponent<QList>();
		list.child = new QListChild[childNum];
		for(int i=0; i<childNum; i++)
		{
			list.child[i] = new QListChild();
			
			GameObject button = GameObject.Find("Ques_");
			button.name = "Ques_" + i.ToString().PadLeft(3, '0');
			list.child[i].gameobject = button;
			// Ids start at 1, so entry 0 gets id 1 and its number label reads 001.
			list.child[i].id = i+1;
			list.child[i].pannel = button.GetComponent<UISprite>();
			
			UISprite[] arraySprite = button.GetComponentsInChildren<UISprite>();
			foreach(UISprite spr in arraySprite)
			{
				if(spr.name == "star")
				{
					list.child[i].star = spr;
				}
			}
			
			UILabel[] arrayLabel = list.child[i].pannel.GetComponentsInChildren<UILabel>();
			foreach(UILabel label in arrayLabel)
			{
				if(label.name=="discription")
				{
					list.child[i].discription = label;
				}
				if(label.name=="number")
				{
					label.text = (i+1).ToString().PadLeft(3,'0');
				}
			}
		}
	}
}
