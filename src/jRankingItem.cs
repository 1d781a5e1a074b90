/*
 * Fills one ranking row with rank, nickname and content text and styles its three boxes by rank;
 * setItem also stores the rank in itemIndex.
 */
using UnityEngine;

public class jRankingItem : MonoBehaviour 
{
	public int itemIndex	= 0;

	public UISprite sprite_Box1	= null;
	public UISprite sprite_Box2	= null;
	public UISprite sprite_Box3	= null;

	public UILabel label_Box1 	= null;
	public UILabel label_Box2 	= null;
	public UILabel label_Box3 	= null;

	public GameObject object_Medal = null;
	
	public void setItem( int tabIndex, int index, string nick, string content )
	{
		itemIndex = index;
		
		label_Box1.text = itemIndex.ToString();
		label_Box2.text = nick;
		label_Box3.text	= content;
		
		// Ranks above 3 hide the medal and alternate row sprites: 4 gives rank_list1 and 5 gives
		// rank_list2. Ranks of 3 or less, 0 included, show the medal with the tab's sprite; tab 2
		// uses rank_tab2_list.
		if( itemIndex > 3 )
		{
			object_Medal.SetActive( false );
			
			if( itemIndex % 2 == 0 )
			{
				sprite_Box1.spriteName =  "rank_list1";
				sprite_Box2.spriteName =  "rank_list1";
				sprite_Box3.spriteName =  "rank_list1";
			}
			else
			{
				sprite_Box1.spriteName =  "rank_list2";
				sprite_Box2.spriteName =  "rank_list2";
				sprite_Box3.spriteName =  "rank_list2";
			}
		}
		else
		{
			object_Medal.SetActive( true );
			

			sprite_Box1.spriteName =  "rank_tab" + tabIndex + "_list";
			sprite_Box2.spriteName =  "rank_tab" + tabIndex + "_list";
			sprite_Box3.spriteName =  "rank_tab" + tabIndex + "_list";
			
		}
	}
	
}
