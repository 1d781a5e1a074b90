/*
 * Fills a letter list made of a prologue, numbered letters and a last letter, and opens the story
 * text of a tapped letter. showLetterBox fills either a fixed set of item objects or a wrap list
 * that calls onInitializeItem while scrolling. Each item keeps a positive index.
 * clickedButton_Letter uses that index to return to the intro (0) or to show story entry index-1
 * in a panel that widens.
 */
using UnityEngine;
using System.Collections.Generic;

public class jLetterManager : MonoBehaviour 
{
	List<StoryData> Data_Story = null;
	
	public GameObject object_Story = null;
	public TweenWidth tw_Story = null;
	public UILabel label_Story = null;
	public UILabel label_Title = null;
	
	public UIWrapContent wrapContent_List = null;
	public GameObject[] object_Items = null;

	private string prologue_ ="Prologue";
	private string epilogue_ ="Last Letter";
	/// <summary>
	/// realIndex counts down from 0. The value 0 is the prologue, -(Spot_Index_Max+1) is the last
	/// letter, and -k is the k-th letter. English ordinals drop st/nd/rd for 10–19, so 1 gives 1st,
	/// 11 gives 11th and 22 gives 22nd.
	/// </summary>
	void onInitializeItem(GameObject go, int wrapIndex, int realIndex) 
	{
		
		if( realIndex == 0 )
		{
			if(jUIManager.inst.isJapanese() ){
				prologue_ = "プロローグ";
			}
			go.GetComponent<jLetterItem>().label_Title.text = prologue_;
		}
		else if( ((-1) * realIndex) == jUserData.Spot_Index_Max + 1 )
		{
			if(jUIManager.inst.isJapanese() ){
				epilogue_ = "最後の手紙";
			}
			go.GetComponent<jLetterItem>().label_Title.text = epilogue_;
		}
		else
		{
			int puzzleIndex = ((-1) * realIndex);

			if(jUIManager.inst.isJapanese() ){
				go.GetComponent<jLetterItem>().label_Title.text = puzzleIndex + "番目の手紙";

			}else{
				if(puzzleIndex % 10 == 1 && puzzleIndex/10 != 1){
					go.GetComponent<jLetterItem>().label_Title.text = puzzleIndex + "st Letter";
				}else if(puzzleIndex % 10 == 2 && puzzleIndex/10 != 1){
					go.GetComponent<jLetterItem>().label_Title.text = puzzleIndex + "nd Letter";
				}else if(puzzleIndex % 10 == 3 && puzzleIndex/10 != 1){
					go.GetComponent<jLetterItem>().label_Title.text = puzzleIndex + "rd Letter";
				}else{
					go.GetComponent<jLetterItem>().label_Title.text = puzzleIndex + "th Letter";
				}
			}
		}
		
		go.GetComponent<jLetterItem>().index = ((-1) * realIndex);
	}
	
	public void showLetterBox()
	{
		wrapContent_List.onInitializeItem = onInitializeItem;
		int puzzleIndex = jUserData.inst.getPuzzle();
		
		// When fewer letters are unlocked than there are item objects, the wrap list is switched
		// off and items 0..puzzleIndex are filled directly. For example, puzzleIndex 2 shows the
		// prologue, 1st and 2nd and hides the rest.
		if( puzzleIndex < object_Items.Length )
		{
			wrapContent_List.enabled = false;
			for( int i=0; i<object_Items.Length; i++ )
			{
				if( i<(puzzleIndex+1) ){
					object_Items[i].SetActive(true);
					onInitializeItem(object_Items[i], 0, (-1)*i );
				}else{
					object_Items[i].SetActive(false);
				}
			}
		}
		else
		{
			// Otherwise the wrap list scrolls from realIndex 0 down to -puzzleIndex: one entry per
			// unlocked letter plus the prologue.
			wrapContent_List.minIndex = (-1) * puzzleIndex;
		}
	}
	
	public void hideLetterBox()
	{
		Destroy( this.gameObject );
	}
	
	public void clickedButton_HideBox()
	{
		jAudioManager.inst.playSfx("button");
		hideLetterBox();
	}
	
	public void clickedButton_Letter( jLetterItem button )
	{
		jAudioManager.inst.playSfx("button");
		
		if( button.index == 0 )
		{
			hideLetterBox();
			jUIManager.gotoScene( jUIManager.SCENELIST.scIntro );
		}
		else
		{
			// Story data for the current locale is read once per letter box and reused on later
			// taps.
			if( Data_Story == null )
			{
				Data_Story = XmlParser.Read<StoryData>(jUserDefine.localeCode + "/StoryData", false, false );
			}
			
			label_Story.text = Data_Story[ button.index-1 ].storyMent;

			
			int puzzleIndex = button.index;
			
			// epilogue_ holds the Japanese title only after onInitializeItem has built the
			// last-letter item.
			if( puzzleIndex == jUserData.Spot_Index_Max + 1 ){
				label_Title.text = epilogue_;
			}else if(jUIManager.inst.isJapanese() ){
				label_Title.text = puzzleIndex + "番目の手紙";
			}else{
				if(puzzleIndex % 10 == 1 && puzzleIndex/10 != 1){
					label_Title.text = puzzleIndex + "st Letter";
				}else if(puzzleIndex % 10 == 2 && puzzleIndex/10 != 1){
					label_Title.text = puzzleIndex + "nd Letter";
				}else if(puzzleIndex % 10 == 3 && puzzleIndex/10 != 1){
					label_Title.text = puzzleIndex + "rd Letter";
				}else{
					label_Title.text = puzzleIndex + "th Letter";
				}
			}

			tw_Story.to = 720;
			tw_Story.ResetToBeginning();
			tw_Story.PlayForward();
			object_Story.SetActive(true);
		}
	}
	
	public void clickedButton_HideLetter()
	{
		object_Story.SetActive( false );
	}
}
