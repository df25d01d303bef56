/*
 * Holds a Purchaser reference and layout sizes, and defines no behaviour.
 */
using UnityEngine;

public class DebugShop : MonoBehaviour
{
	public Purchaser myPurchase;


	private int padding = 10;
	private int buttonWidth = 150;
	private int buttonHeight = 100;

}
