/*
 * Runs one popup frame that hosts five panels: the voyage map, the fishery, the boats, the fishing
 * machines and the material converter. Each show method sets a title in Japanese or English and
 * shows or hides the distance label. It then turns on the shared frame, background and border
 * along with its own panel, and asks that panel's manager to fill it. Most refresh methods first
 * check that their panel is active, so other code can call them at any time. Closing hides the
 * frame and every panel at once, but during the tutorial only steps 8 and 13 may close it.
 */
using UnityEngine;

using System;

public class jPopupMenuManager : MonoBehaviour
{

    /// <summary>
    /// Shared frame that every show method turns on and the close button turns off.
    /// </summary>
    public GameObject object_PopupMenu;
    public UILabel label_Title;
    public UILabel label_Distance;
    public GameObject object_NormalBg;
    public GameObject object_NormalBgBorder;

    public GameObject object_Map;
    public jFishMapManager fishMapManager;

    public GameObject object_Fishery;
    public jFisheryManager fisheryManager;

    public GameObject object_FishBoat;
    public jFishBoatManager fishBoatManager;

    public GameObject object_Fishing;
    public jFishingManager fishingManager;

    public GameObject object_MatTransformer;
    public jMatTransformerManager transformerManager;

    // 닫기버튼 클릭
    public void clickedButton_ClosePopupMenu()
    {
        // 튜토리얼 체크
        if (jTutorialManager.inst.isTutorial)
        {
            // 생선 종류 많아짐
            if (jTutorialManager.inst.stepIndex == 8)
            {
                // Closing the popup completes tutorial steps 8 and 13.
                jTutorialManager.inst.step8_clear();
            }
            // 바다탭
            else if (jTutorialManager.inst.stepIndex == 13)
            {
                jTutorialManager.inst.step13_clear();
            }
            // 튜토리얼 중에 conversation 나온 상황이면 터치 안되게
            else
            {
                // At any other tutorial step the method returns before the sound plays or anything
                // is hidden, so the close touch is ignored.
                return;
            }
        }

        jAudioManager.inst.playSfx("button");
        // 일단 다 꺼놓자.
        // 바다지도
        object_PopupMenu.SetActive(false);
        // All five panels are turned off whichever one was open, so the next show method starts
        // with only its own panel active.
        object_Map.SetActive(false);
        // 생선관리
        object_Fishery.SetActive(false);
        // 어선관리
        object_FishBoat.SetActive(false);
        // 낚시기관리
        object_Fishing.SetActive(false);
        // 재료컨버터
        object_MatTransformer.SetActive(false);
    }

    // 팝업 제목 세팅
    public void setTitle(string title, float position_x = 0f)
    {
        label_Title.text = title;

        // Setting the title also resets its position, with y and z at 0. The default x of 0 is
        // used by every panel except the fishery, which passes -252.
        label_Title.transform.localPosition = new Vector3(position_x, 0f);
    }

    // 바다지도
    public void showMap()
    {
        if (jUIManager.inst.isJapanese())
        {
            setTitle("航海地図");
        }
        else
        {
            setTitle("Voyage Map");
        }

        // Only the map shows the distance label; every other show method hides it.
        label_Distance.gameObject.SetActive(true);

        object_PopupMenu.SetActive(true);
        object_NormalBg.SetActive(true);
        object_NormalBgBorder.SetActive(true);
        object_Map.SetActive(true);

        // Called after object_Map is activated, because refreshMap does nothing while the map is
        // inactive.
        refreshMap();
    }
    public void refreshMap()
    {
        if (object_Map.activeSelf)
        {
            fishMapManager.refreshMap();

            // "N1" gives one decimal place with group separators in the current culture, e.g.
            // 1234.56 becomes "1,234.6km" in an English culture.
            label_Distance.text = jUserData.inst.getDistance().ToString("N1") + "km";
        }
    }

    // 생선관리 창 오픈
    public void showFishery()
    {
        if (jUIManager.inst.isJapanese())
        {
            setTitle("生け簀管理", -252f);
        }
        else
        {
            setTitle("Manage Fishery", -252f);
        }

        label_Distance.gameObject.SetActive(false);

        object_PopupMenu.SetActive(true);
        object_NormalBg.SetActive(true);
        object_NormalBgBorder.SetActive(true);
        object_Fishery.SetActive(true);

        fisheryManager.showFishery();
    }

    public void refreshFisheryData()
    {
        if (!object_Fishery.activeSelf)
        {
            // While the fishery panel is hidden, the call is dropped and not queued for later.
            return;
        }

        fisheryManager.refreshFisheryData();
    }

    public void refreshFisheryTable(int index = 0)
    {
        if (!object_Fishery.activeSelf)
        {
            return;
        }

        // The index, 0 by default, is passed on unchanged.
        fisheryManager.refreshFisheryTable(index);
    }

    // 어선관리
    public void showFishBoat()
    {
        if (jUIManager.inst.isJapanese())
        {
            setTitle("漁船管理");
        }
        else
        {
            setTitle("Manage Boats");
        }

        label_Distance.gameObject.SetActive(false);

        object_PopupMenu.SetActive(true);
        object_NormalBg.SetActive(true);
        object_NormalBgBorder.SetActive(true);
        object_FishBoat.SetActive(true);

        fishBoatManager.showFishBoat();
    }
    public void refreshFishBoat()
    {
        // Unlike the other refresh methods, this one forwards the call whether or not the boat
        // panel is visible.
        fishBoatManager.refreshFishBoatData();
    }

    // 낚시기관리
    public void showFishing()
    {
        if (jUIManager.inst.isJapanese())
        {
            setTitle("釣り機管理");
        }
        else
        {
            setTitle("Manage Fishing");
        }

        label_Distance.gameObject.SetActive(false);

        object_PopupMenu.SetActive(true);
        object_NormalBg.SetActive(true);
        object_NormalBgBorder.SetActive(true);
        object_Fishing.SetActive(true);

        fishingManager.showFishing();
    }

    // 재료컨버터
    public void showMatTransformer()
    {
        if (jUIManager.inst.isJapanese())
        {
            setTitle("材料コンバータ");
        }
        else
        {
            setTitle("Material Converter");
        }

        label_Distance.gameObject.SetActive(false);

        object_PopupMenu.SetActive(true);
        object_NormalBg.SetActive(true);
        object_NormalBgBorder.SetActive(true);
        object_MatTransformer.SetActive(true);
        // The converter has no single show call on its manager, so both the transformer view and
        // its cost are refreshed here.
        transformerManager.refreshTransformer();
        transformerManager.refreshTransformCost();
    }

    public void refreshTransformer(int index = 0)
    {
        if (object_MatTransformer.activeSelf)
        {
            transformerManager.refreshTransformer();
            // An index of 0 refreshes without animation, and any other index also plays the add
            // animation for that index. Nothing happens at all while the converter panel is
            // hidden.
            if (index != 0)
            {
                transformerManager.showAddAnimation(index);
            }
        }
    }
}
