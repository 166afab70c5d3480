/*
 * In Awake, fills the Quantity label of its first five children with "x" followed by Is_Value for
 * 500105 to 500109. This follows the child order that CBuyWindowItem_TreatmentPrice uses for its
 * IDs. Each child must have a Quantity UILabel, and any child past the fifth is looked up but left
 * unchanged.
 */
using UnityEngine;

public class CBuyWindowItem_TreatmentQuantity : CLobbyBuyWindowBase {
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
                    label.text = "x" + Is_Value(500105);
                    break;
                case 1:
                    label.text = "x" + Is_Value(500106);
                    break;
                case 2:
                    label.text = "x" + Is_Value(500107);
                    break;
                case 3:
                    label.text = "x" + Is_Value(500108);
                    break;
                case 4:
                    label.text = "x" + Is_Value(500109);
                    break;
            }
		}
	}
}
