/*
 * Trigger for colliders tagged "Item": on entry it plays the item's coin effect if one is set and
 * starts moving item types; on exit it resets the item.
 */
using UnityEngine;

public class CoinRotation : MonoBehaviour {

	void OnTriggerEnter(Collider col){
        if (col.tag == "Item")
        {
            if(col.GetComponent<Item>().itemRotate != null)
			col.GetComponent<Item>().itemRotate.PlayCoin();
            if (col.GetComponent<Item>().typeItem == Item.TypeItem.Moving_Obstacle || col.GetComponent<Item>().typeItem == Item.TypeItem.MovingAndRoll)
            {
                col.GetComponent<Item>().UseMovingItem();
            }
        }
		
        
	}

	void OnTriggerExit(Collider col){
        if (col.tag == "Item")
        {
            col.GetComponent<Item>().Reset();
        }
	}
}
