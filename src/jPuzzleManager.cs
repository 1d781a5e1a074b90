/*
 * Shows a puzzle window with one tab per region, where each collected piece counts as 10 percent.
 * showTab turns on one tab, colours the collected pieces white and sets the reward display. It is
 * locked below 10 pieces, shows a pulsing claim button when complete but unclaimed, and shows a
 * complete overlay once claimed. Claiming adds jewels from Puzzle_Reward_Jewel and records the
 * claim, so the tab later shows as complete.
 */
using UnityEngine;

public class jPuzzleManager : MonoBehaviour {

    // 퍼즐 창
    public GameObject object_Puzzle;

    // 각 지역 퍼즐 탭
    public GameObject[] object_puzzleTab;
    // 퍼즐 탭 선택 버튼
    public jPuzzleTabButton[] object_puzzleButton;

    // 보상금 정보
    public UILabel label_RewardState;
    /// <summary>
    /// Shows the jewel reward for the selected region.
    /// </summary>
    public UILabel label_Reward;

    // 보상 전
    public GameObject object_Blind;
    // 보상 후
    public GameObject object_Complete;

    // 보상 받기 버튼
    public GameObject object_RewardButton;

    // 현재 선택된 탭
    private int selectedTabIndex = 0;

    // 퍼즐 창 오픈
    public void showPuzzle()
    {
        object_Puzzle.SetActive(true);

        // 각 지역의 퍼즐 탭 퍼센트 표시
        for (int i = 0; i < object_puzzleButton.Length; i++)
        {
            // Regions are numbered from 1 and arrays from 0, so button i is region i + 1.
            int tmpPieceCount = jUserData.inst.getPuzzleCount(i + 1);
            // For example, 7 pieces shows 70%.
            object_puzzleButton[i].setPercent(tmpPieceCount * 10);
        }

        // 첫번째 탭을 보여주자.
        showTab(1);
    }

    // 퍼즐 창 닫기
    public void closePuzzle()
    {
        object_Puzzle.SetActive(false);

        jAudioManager.inst.playSfx("button");
    }

    // 퍼센트 갱신
    public void refreshPercent()
    {
    }

    // 퍼즐 탭 오픈
    public void showTab(int tabIndex)
    {
        // 각 지역 퍼즐 버튼 오픈상태 세팅
        selectedTabIndex = tabIndex;

        for (int i = 0; i < object_puzzleButton.Length; i++)
        {
            // selectedTabIndex is 1-based, hence the comparison with i + 1.
            if (i + 1 == selectedTabIndex)
            {
                object_puzzleButton[i].setActiveButton(true);
                object_puzzleTab[i].SetActive(true);
            }
            else
            {
                object_puzzleButton[i].setActiveButton(false);
                object_puzzleTab[i].SetActive(false);
            }
        }

        // 퍼즐 개수만큼만 효과를 주자.
        int tmpPuzzleCount = jUserData.inst.getPuzzleCount(selectedTabIndex);
        // Only the first tmpPuzzleCount pieces are coloured, found by child name: a count of 3
        // looks up the children ending in "_1", "_2" and "_3". Later pieces are not reset here.
        for (int i = 0; i < tmpPuzzleCount; i++)
        {
            // 퍼즐 상태 갱신
            GameObject tmpPuzzlePiece = object_puzzleTab[selectedTabIndex - 1].transform.Find(object_puzzleTab[selectedTabIndex - 1].name + "_" + (i + 1)).gameObject;
            tmpPuzzlePiece.GetComponent<UISprite>().color = Color.white;
        }

        // 보상 버튼 등등도 상태 변경
        if (jUIManager.inst.isJapanese())
        {
            label_RewardState.text = "パズル" + (tmpPuzzleCount * 10) + "％完了";
        }
        else
        {
            label_RewardState.text = "Puzzle " + (tmpPuzzleCount * 10) + "% complete";
        }

        label_Reward.text = "x" + jUserData.Puzzle_Reward_Jewel[selectedTabIndex - 1];

        // Fewer than 10 pieces keeps the reward locked. The scale is reset because the stopped
        // tween may have left the button part-way through its pulse.
        if (tmpPuzzleCount < 10)
        {
            label_RewardState.color = new Color(0.8f, 0.8f, 0.8f);
            object_Blind.SetActive(true);
            object_Complete.SetActive(false);

            object_RewardButton.GetComponent<TweenScale>().enabled = false;
            object_RewardButton.transform.localScale = Vector3.one;
        }
        else
        {
            label_RewardState.color = new Color(1f, 1f, 0f);
            object_Blind.SetActive(false);

            // 보상 받기를 눌렀냐 안 눌렀나 상태를 체크해야한다.
            if (jUserData.inst.getPuzzleRewardState(selectedTabIndex))
            {
                // The reward has already been claimed, so the complete overlay shows and the
                // button stops pulsing.
                object_Complete.SetActive(true);

                object_RewardButton.GetComponent<TweenScale>().enabled = false;
                object_RewardButton.transform.localScale = Vector3.one;
            }
            else
            {
                object_Complete.SetActive(false);

                // Complete but unclaimed, so the button pulses.
                object_RewardButton.GetComponent<TweenScale>().enabled = true;
            }
        }
    }

    // 퍼즐 조각 연출
    public void showOpenAnimation(int index)
    {
        // The index is the piece number, from 1, within the currently selected tab.
        GameObject tmpPuzzlePiece = object_puzzleTab[selectedTabIndex - 1].transform.Find(object_puzzleTab[selectedTabIndex - 1].name + "_" + index).gameObject;

        tmpPuzzlePiece.GetComponent<TweenColor>().enabled = true;
    }

    // 탭 선택
    public void clickedButton_Tab(GameObject button)
    {
        jAudioManager.inst.playSfx("button");

        // The last character of the button name is the tab number, so only tab numbers 1 to 9 are
        // supported.
        showTab(int.Parse(button.name.Substring(button.name.Length - 1, 1)));
    }

    // 보상 받기
    public void clickedButton_Reward()
    {
        // Puzzle_Reward_Jewel is 0-based, so region 1 reads element 0.
        int tmpReward = jUserData.Puzzle_Reward_Jewel[selectedTabIndex - 1];
        jUserData.inst.addJewel(tmpReward, true);

        // The claim is recorded so that showTab later shows the complete state and not the pulsing
        // button.
        jUserData.inst.setPuzzleRewardState(selectedTabIndex);

        if (jUIManager.inst.isJapanese())
        {
            jMainManager.inst.dripPopupManager.showDripPopup("謝礼として宝石" + tmpReward + "個をゲットしました。", jDripPopupManager.FaceType.FaceType_Pleasure);
        }
        else
        {
            jMainManager.inst.dripPopupManager.showDripPopup("You received " + tmpReward + " jewels as payment.", jDripPopupManager.FaceType.FaceType_Pleasure);
        }

        object_Blind.SetActive(false);
        object_Complete.SetActive(true);

        // Stops the pulse and restores the normal scale, as showTab does for a claimed region.
        object_RewardButton.GetComponent<TweenScale>().enabled = false;
        object_RewardButton.transform.localScale = Vector3.one;
    }
}
