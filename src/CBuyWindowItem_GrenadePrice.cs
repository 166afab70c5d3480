/*
 * In Awake, renames its first five children to store IDs 500100 to 500104 in child order. It then
 * writes Is_Price for each child's ID into that child's type/price label, passing the child's type
 * transform. The label is fetched before either switch, so every child, even a sixth that neither
 * switch touches, must have a type/price UILabel.
 */
using UnityEngine;

public class CBuyWindowItem_GrenadePrice : CLobbyBuyWindowBase {
	void Awake()
	{
		int Len = transform.childCount;
		Transform Parent = transform;
		UILabel label = null;
		
		for (int i = 0; i < Len; i++)
        {
            label = Parent.GetChild(i).Find("type/price").GetComponent<UILabel>();
            
            switch (i)
            {
                case 0:
                    Parent.GetChild(i).name = 500100.ToString();
                    break;
                case 1:
                    Parent.GetChild(i).name = 500101.ToString();
                    break;
                case 2:
                    Parent.GetChild(i).name = 500102.ToString();
                    break;
                case 3:
                    Parent.GetChild(i).name = 500103.ToString();
                    break;
                case 4:
                    Parent.GetChild(i).name = 500104.ToString();
                    break;
            }

            // Repeats the first switch's index mapping, so both switches must be edited together;
            // child i = 2 gets the name 500102 in the first and the price for 500102 here.
            switch (i)
            {
                case 0:
                    label.text = Is_Price(500100, Parent.GetChild(i).Find("type"));
                    break;
                case 1:
                    label.text = Is_Price(500101, Parent.GetChild(i).Find("type"));
                    break;
                case 2:
                    label.text = Is_Price(500102, Parent.GetChild(i).Find("type"));
                    break;
                case 3:
                    label.text = Is_Price(500103, Parent.GetChild(i).Find("type"));
                    break;
                case 4:
                    label.text = Is_Price(500104, Parent.GetChild(i).Find("type"));
                    break;
            }
		}
	}
}
