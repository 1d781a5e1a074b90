/*
 * Shows the reward popup after the level rises. When the puzzle count lags behind level minus one,
 * it grants a puzzle piece; every call also grants one lottery ticket, fills in the letter text
 * and title for the level, and hands off to the main manager's island-arrival coroutine. The
 * chosen branch sets the animation clip and decides whether the story bottle or the treasure map
 * is shown. Tapping the bottle plays its animation and then opens the story panel, and the reward
 * box opens the puzzle panel. Confirm closes whichever panel is open; after the puzzle panel it
 * also opens the puzzle page and restarts map progress.
 */
using UnityEngine;
using System.Collections.Generic;

public class jAppellationManager : MonoBehaviour {
	
	// 전체 오브젝트
	public GameObject object_Appellation;
	
	// 보물지도
	public GameObject object_Treasure;
	
	// 유리병
	public GameObject object_StoryBottle;
	
	// 퍼즐 + 로또
	public GameObject object_PuzzleAndLottery;
	
	// 퍼즐
	public UISprite sprite_Puzzle;
	public UILabel label_Desc1;
	
	// 스토리
	public GameObject object_Story;
	public TweenWidth tw_Story;
	public UILabel label_Story;
	public UILabel label_Title; //편지의 제목. n번째 편지
	
	public enum AppellationType{
		AppellationType_None,
		AppellationType_Single,
		AppellationType_Dual
	}
	
	/// <summary>
	/// Story rows load on the first reward and stay for the life of this component; row i holds the
	/// letter for level i+2.
	/// </summary>
	private List<StoryData> Data_Story;
	
	// 타입에 맞는 효과 재생
	public void showAppellationReward(AppellationType type, AppellationData data = null){
		// 퍼즐 지급
		if(jUserData.inst.getLevel() - 1 > jUserData.inst.getPuzzle()){
			// A piece is owed when level minus one exceeds the puzzle count, e.g. level 5 with 3
			// pieces grants the fourth piece here.
			jUserData.inst.addPuzzle();
			
			// Pieces go ten per tab, counted from level 2: level 13 gives tabIndex 2 and
			// puzzleIndex 2, so sprite puzzle2_2 and the second sea name.
			int tabIndex = (jUserData.inst.getLevel() - 2) / 10 + 1;
			int puzzleIndex = (jUserData.inst.getLevel() - 2) % 10 + 1;
			
			// 로컬별
			if(jUIManager.inst.isJapanese()){
				string[] tabName = new string[]{"東の海", "西の海", "南の海", "北の海", "偉大な航路"};
				
				label_Desc1.text = tabName[tabIndex - 1] + "、海の" + puzzleIndex + "番目の宝物と宝くじ1枚を\nゲットしました！";
			}
			else{
				string[] tabName = new string[]{"Eastern Sea", "Western Sea", "Southern Sea", "Northern Sea", "The Great Seaway"};
				
				label_Desc1.text = "You got " + tabName[tabIndex - 1] + " Treasure #" + puzzleIndex + " and 1 Lotto ticket!";
			}
			
			sprite_Puzzle.spriteName = "puzzle" + tabIndex + "_" + puzzleIndex;
			
			// 퍼즐이 가로픽셀 높이픽셀보다 클때
			sprite_Puzzle.keepAspectRatio = UIWidget.AspectRatioSource.Free;
			// Starts from the sprite's native size; if its longer side is over 114 px, that side
			// is set to 114 and the other side follows the aspect ratio.
			sprite_Puzzle.MakePixelPerfect();
			if(Mathf.Max(sprite_Puzzle.width, sprite_Puzzle.height) > 114){
				if(sprite_Puzzle.width > sprite_Puzzle.height){
					// 가로 114, 세로 자동
					sprite_Puzzle.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
					
					sprite_Puzzle.SetDimensions(114, 0);
				}
				else{
					// 가로 자동, 세로 114
					sprite_Puzzle.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
					sprite_Puzzle.SetDimensions(0, 114);
				}
			}
			
			// Clip 1 shows the puzzle and the lottery ticket and offers the story bottle; the
			// lottery-only branch uses clip 2 and shows the treasure map instead.
			object_PuzzleAndLottery.GetComponent<Animation>().clip = object_PuzzleAndLottery.GetComponent<Animation>().GetClip("ShowPuzzleAndLottery1");
			object_StoryBottle.SetActive(true);
			object_Treasure.SetActive(false);
		}
		else{
			if(jUIManager.inst.isJapanese()){
				label_Desc1.text = "幸運の宝くじ1枚をゲットしました！";
			}
			else{
				label_Desc1.text = "You got 1 Lotto ticket!";
			}
			object_PuzzleAndLottery.GetComponent<Animation>().clip = object_PuzzleAndLottery.GetComponent<Animation>().GetClip("ShowPuzzleAndLottery2");
			object_StoryBottle.SetActive(false);
			object_Treasure.SetActive(true);
		}


		// 복권 지급
		jUserData.inst.addLottery(1, false);
		
		// 스토리 읽기
		if(Data_Story == null){
			// The path includes the locale code, so each locale reads its own story file.
			Data_Story = XmlParser.Read<StoryData>(jUserDefine.localeCode + "/StoryData", false, false);
		}

		// 레벨 -2 는 레벨 2 기준으로 나오는것
		label_Story.text = Data_Story[jUserData.inst.getLevel() - 2].storyMent;
		
		// 스토리 Title
		int level = jUserData.inst.getLevel() - 1;
		if(jUIManager.inst.isJapanese()){
			label_Title.text = level + "番目の手紙";
		}else{
			// The suffix comes from the last digit, and level/10 != 1 excludes the teens: 21 gives
			// 21st, 12 gives 12th, 3 gives 3rd.
			if(level % 10 == 1 && level / 10 != 1){
				label_Title.text = level + "st Letter";    
			}else if(level % 10 == 2 && level / 10 != 1){
				label_Title.text = level + "nd Letter";
			}else if(level % 10 == 3 && level / 10 != 1){
				label_Title.text = level + "rd Letter";
			}else{
				label_Title.text = level + "th Letter";
			}	
		}
		
		// Default
		showAppellation();
	}
	
	/// <summary>
	/// While an event is running, this only sets the waiting flag and returns; otherwise it hides
	/// the side buttons and starts the arrival coroutine by name on the main manager.
	/// </summary>
	public void showAppellation(){
		
		if(jUserDefine.isPlayingEvent){
			jUserDefine.isWatingArriveIsland = true;
			return;
		}
		
		jMainManager.inst.hideSideButtons();
		jMainManager.inst.StartCoroutine("showArriveIsland");
	}
	
	public void clickedButton_StoryBottle(){
		// Ignores taps while the bottle animation plays, so the delayed calls below are not
		// scheduled twice.
		if(object_StoryBottle.GetComponent<Animation>().isPlaying) return;
		
		jAudioManager.inst.playSfx("glasstouch");
		object_StoryBottle.GetComponent<Animation>().Play();
		// The letter sound fires at one fifth of the clip and the story opens when the clip ends,
		// e.g. a 2.5 s clip gives 0.5 s and 2.5 s.
		this.Invoke("playLetterSound", object_StoryBottle.GetComponent<Animation>().clip.length / 5f);
		this.Invoke("showStory", object_StoryBottle.GetComponent<Animation>().clip.length);
	}
	
	private void playLetterSound() {
		jAudioManager.inst.playSfx("glassletter");
	}
	
	public void showStory(){
		jAudioManager.inst.playSfx("glassletter2");
		
		object_StoryBottle.SetActive(false);
		
		object_Appellation.SetActive(true);
		object_PuzzleAndLottery.SetActive(false);
		object_Story.SetActive(true);
		
		// Resets the width tween first so the story panel unrolls from its start each time it
		// opens.
		tw_Story.ResetToBeginning();
		
		tw_Story.PlayForward();
	}
	
	public void clickedButton_RewardBox(){
		jAudioManager.inst.playSfx("reward");
		object_Appellation.SetActive(true);
		object_PuzzleAndLottery.SetActive(true);
		object_Story.SetActive(false);
	}
	
	public void clickedButton_Confirm(){
		
		// Closing the story panel hides the bottle and shows the treasure map; the follow-up steps
		// below run only when the puzzle panel is closed.
		if(object_Story.activeSelf){
			object_Story.SetActive(false);
			object_Appellation.SetActive(false);
			object_StoryBottle.SetActive(false);
			object_Treasure.SetActive(true);
		}else if(object_PuzzleAndLottery.activeSelf){
			object_PuzzleAndLottery.SetActive(false);
			object_Appellation.SetActive(false);
			
			// Uses the same tab and slot arithmetic as the reward text; at level 1 it only opens
			// tab 1, with no open animation.
			if(jUserData.inst.getLevel() > jUserData.inst.getPuzzle()){
				jMainManager.inst.puzzleManager.showPuzzle();
				if(jUserData.inst.getLevel() > 1){
					jMainManager.inst.puzzleManager.showTab((jUserData.inst.getLevel() - 2) / 10 + 1);
					jMainManager.inst.puzzleManager.showOpenAnimation((jUserData.inst.getLevel() - 2) % 10 + 1);
				}else{
					jMainManager.inst.puzzleManager.showTab(1);
				}
			}

			jMainManager.inst.setAppellationData();
			
			jMainManager.inst.showSideButtons();
			jMainManager.inst.showLeaveIsland();
			
			// Stopping by name first leaves a single distance coroutine running, since both calls
			// use the string form.
			jMainManager.inst.StopCoroutine ("addMapDistance");
			jMainManager.inst.StartCoroutine ("addMapDistance");
			
			jMainManager.inst.refreshData_Lottery ();
		}else{
			object_Appellation.SetActive(false);
		}
	}
}
