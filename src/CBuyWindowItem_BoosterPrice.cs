/*
 * In Awake, visits its children in order, renames child i to store ID 500110 plus i for i from 0
 * to 8, and writes Is_Price for that ID into the child's type/price label. The type transform is
 * passed to Is_Price along with the ID. Every child needs a type child with a price UILabel,
 * because the lookup happens before the switch; children after the ninth are looked up but left
 * unchanged.
 */
using UnityEngine;

public class CBuyWindowItem_BoosterPrice : CLobbyBuyWindowBase {
	void Awake()
	{
        int Len = transform.childCount;
        Transform Parent = transform;
		UILabel label = null;

        Transform typeTransform  = null;
        Transform itemIconTransform = null;

        for (int i = 0; i < Len; i++)
        {
            typeTransform = Parent.GetChild(i).Find("type");
            label = typeTransform.Find("price").GetComponent<UILabel>();
			switch (i) {
			case 0:
				// For example, the fourth child (i = 3) is renamed 500113 and shows the price for
				// 500113, so the renamed objects carry the numeric IDs.
				Parent.GetChild(i).name = 500110.ToString();
				label.text = Is_Price(500110, typeTransform);
				break;
			case 1:
				Parent.GetChild(i).name = 500111.ToString();
				label.text = Is_Price(500111, typeTransform);
				break;
			case 2:
				Parent.GetChild(i).name = 500112.ToString();
				label.text = Is_Price(500112, typeTransform);
				break;
			case 3:
				Parent.GetChild(i).name = 500113.ToString();
				label.text = Is_Price(500113, typeTransform);
				break;
			case 4:
				Parent.GetChild(i).name = 500114.ToString();
				label.text = Is_Price(500114, typeTransform);
				break;
			case 5:
				Parent.GetChild(i).name = 500115.ToString();
				label.text = Is_Price(500115, typeTransform);
				break;
			case 6:
				Parent.GetChild(i).name = 500116.ToString();
				label.text = Is_Price(500116, typeTransform);
				break;
			case 7:
				Parent.GetChild(i).name = 500117.ToString();
				label.text = Is_Price(500117, typeTransform);
				break;
			case 8:
				Parent.GetChild(i).name = 500118.ToString();
				label.text = Is_Price(500118, typeTransform);
				break;
			}
		}
    }
}
