/*
 * In Awake, writes "x" followed by Is_Value for 500100 to 500104 into the Quantity label of its
 * first five children, in child order. This uses the same indices as CBuyWindowItem_GrenadePrice.
 * Each child needs a Quantity UILabel, and any later child is looked up but left unchanged.
 */
using UnityEngine;

public class CBuyWindowItem_GrenadeQuantity : CLobbyBuyWindowBase {
	void Awake()
	{
		int Len = transform.childCount;
		Transform Parent = transform;
		UILabel label = null;
		
		for (int i = 0; i < Len; i++)
        {
            label = Parent.GetChild(i).Find("Quantity").GetComponent<UILabel>();
            switch (i)
            {
                case 0:
                    label.text = "x" + Is_Value(500100);
                    break;
                case 1:
                    label.text = "x" + Is_Value(500101);
                    break;
                case 2:
                    label.text = "x" + Is_Value(500102);
                    break;
                case 3:
                    label.text = "x" + Is_Value(500103);
                    break;
                case 4:
                    label.text = "x" + Is_Value(500104);
                    break;
            }
		}
	}
}
