/*
 * Holds a character value and an order, and records the object's starting x and y position in
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class NameEntryChrScript : MonoBehaviour
{
	public string chrValue;
	public int chrOrder;
	
	public float ChrPosX;
	public float ChrPosY;
	
	public virtual void  Start (){
		ChrPosX = transform.position.x;
		ChrPosY = transform.position.y;
	}
	
	
	
	public virtual void  Update (){
		
	}
	
	public virtual void  Main (){}
	
}
