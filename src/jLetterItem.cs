/*
 * Component holding one letter entry's index and its title label.
 */
using UnityEngine;

public class jLetterItem : MonoBehaviour
{
	public int index;
	public UILabel label_Title;
}
