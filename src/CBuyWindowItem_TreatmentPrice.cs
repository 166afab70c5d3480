/*
 * In Awake, gives its first five children the names 500105 to 500109 by child index. It then
 * writes Is_Price for the same ID into each child's type/price label, passing the child's type
 * transform. The label lookup happens for every child before the switches, so any extra child
 * without a type/price UILabel makes the loop throw.
 */
using UnityEngine;

public class CBuyWindowItem_TreatmentPrice : CLobbyBuyWindowBase {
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
                    Parent.GetChild(i).name = 500105.ToString();
                    break;
                case 1:
                    Parent.GetChild(i).name = 500106.ToString();
                    break;
                case 2:
                    Parent.GetChild(i).name = 500107.ToString();
                    break;
                case 3:
                    Parent.GetChild(i).name = 500108.ToString();
                    break;
                case 4:
                    Parent.GetChild(i).name = 500109.ToString();
                    break;
            }

            // Must stay in step with the renaming switch above, because a child's name and its
            // price come from separate cases; child i = 4 becomes 500109 and shows Is_Price for
            // 500109.
            switch (i)
            {
                case 0:
                    label.text = Is_Price(500105, Parent.GetChild(i).Find("type"));
                    break;
                case 1:
                    label.text = Is_Price(500106, Parent.GetChild(i).Find("type"));
                    break;
                case 2:
                    label.text = Is_Price(500107, Parent.GetChild(i).Find("type"));
                    break;
                case 3:
                    label.text = Is_Price(500108, Parent.GetChild(i).Find("type"));
                    break;
                case 4:
                    label.text = Is_Price(500109, Parent.GetChild(i).Find("type"));
                    break;
            }
		}
	}
}
