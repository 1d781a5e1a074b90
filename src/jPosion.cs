/*
 * Tracks one timed potion per instance, picked by posionIndex. Using a potion starts a server
 * check as a coroutine on the item bag manager. Its callback reads the server time from a JSON
 * packet, saves a new end time with ES2 and shows the potion image. It then schedules
 * hidePosionImage for the moment the time runs out. addPosionTime extends the stored end time,
 * while setPosionTime starts a fresh period from the server time. On resume, checkPosion works out
 * the remaining seconds again from the stored end time and a new server time. On pause the pending
 * hide is cancelled.
 */
using UnityEngine;

using System;
using System.Globalization;

public class jPosion : MonoBehaviour
{
    public int posionIndex;
    public GameObject object_PosionImage;
    public GameObject object_PosionInfo;

    /// <summary>
    /// Set only by setPosionState, so it always matches whether the potion image is shown.
    /// </summary>
    public bool isUse = false;
    /// <summary>
    /// A duration in minutes: it goes into AddMinutes and is multiplied by 60 to get the Invoke
    /// delay in seconds.
    /// </summary>
    public int addTime;

    // 최초 로딩 시 비활성
    void OnEnable()
    {
        // The info panel starts hidden each time the object is enabled.
        object_PosionInfo.SetActive(false);
    }

    // 포션 사용
    public void addPosionTime()
    {
        // The coroutine runs on the item bag manager, not on this object, and hands the server
        // packet to the callback.
        jMainManager.inst.itemBagManager.StartCoroutine(jMainManager.inst.itemBagManager.posionVerification(addTimeCallBack));
    }

    // 포션 사용
    public void setPosionTime()
    {
        jMainManager.inst.itemBagManager.StartCoroutine(jMainManager.inst.itemBagManager.posionVerification(setTimeCallBack));
    }

    // 포션 시간 추가
    void addTimeCallBack(string packet)
    {
        JSONObject json = new JSONObject(packet);

        // A packet without a "code" field is shown as an error and changes nothing.
        if (json == null || json.GetField("code") == null)
        {
            showErrorMessage();
            return;
        }

        string code = json.GetField("code").str;
        // Only "Y" counts as success; any other code shows the error message.
        if (code.Equals("Y"))
        {
            string serverTime = json.GetField("desc").str;
            if (serverTime == null)
            {
                showErrorMessage();
                return;
            }

            // ParseExact throws if the server text is not exactly in "yyyy-MM-dd HH:mm:ss" form.
            DateTime checkTime = DateTime.ParseExact(serverTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            DateTime endTime = jMainManager.inst.itemBagManager.getEndTime(posionIndex);

            // 시간 더하기
            DateTime tmpTime = endTime.AddMinutes(addTime);
            // Extends from the stored end time, not from now: an end of 10:20 with addTime 30
            // saves 10:50. The time is stored as a ToBinary long under a key built from
            // Posion_Item_Time and posionIndex.
            ES2.Save(tmpTime.ToBinary(), jItemBagManager.Posion_Item_Time + posionIndex);

            setPosionState(true);

            // Any pending hide is cancelled first, so only one timer stays active for this potion.
            if (IsInvoking("hidePosionImage"))
            {
                CancelInvoke("hidePosionImage");
            }
            // Server now 10:05 with a new end of 10:50 gives 2700 seconds. The int cast drops
            // fractions of a second.
            int sec = (int)(tmpTime - checkTime).TotalSeconds;

            Invoke("hidePosionImage", sec);
            jMainManager.inst.itemBagManager.posionItemUsed(posionIndex);
        }
        else
        {
            showErrorMessage();
        }
    }

    void setTimeCallBack(string packet)
    {
        JSONObject json = new JSONObject(packet);

        if (json == null || json.GetField("code") == null)
        {
            showErrorMessage();
            return;
        }

        string code = json.GetField("code").str;
        if (code.Equals("Y"))
        {
            string serverTime = json.GetField("desc").str;
            if (serverTime == null)
            {
                showErrorMessage();
                return;
            }

            // Starts a fresh period of server time plus addTime minutes, and ignores any stored
            // end time.
            DateTime setTime = DateTime.ParseExact(serverTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture).AddMinutes(addTime);
            ES2.Save(setTime.ToBinary(), jItemBagManager.Posion_Item_Time + posionIndex);

            setPosionState(true);

            if (IsInvoking("hidePosionImage"))
            {
                CancelInvoke("hidePosionImage");
            }
            // The delay comes straight from addTime, e.g. 30 minutes gives 1800 seconds, counted
            // from when this callback runs.
            Invoke("hidePosionImage", addTime * 60);
            jMainManager.inst.itemBagManager.posionItemUsed(posionIndex);
        }
        else
        {
            showErrorMessage();
        }
    }

    public void hidePosionImage()
    {
        setPosionState(false);

        // Removes per-potion effects: index 3 turns off the green effect and index 4 refreshes the
        // fishery percent.
        if (posionIndex == 3)
        {
            jMainManager.inst.fisherManManager.setGreenPosionEffect(false);
        }
        else if (posionIndex == 4)
        {
            // +3%
            jMainManager.inst.refreshFisheryPercent();
        }
    }

    public void checkPosion()
    {
        // If the item bag says this potion is not in use, it is hidden at once without asking the
        // server.
        if (!jMainManager.inst.itemBagManager.getUsingItem(posionIndex))
        {
            hidePosionImage();
            return;
        }

        Debug.LogError("checkPosion : " + posionIndex);
        jMainManager.inst.itemBagManager.StartCoroutine(jMainManager.inst.itemBagManager.posionVerification(checkCallBack));
    }

    void checkCallBack(string packet)
    {
        // The pending hide is cancelled before the packet is read, so on an error path no hide
        // stays scheduled.
        if (IsInvoking("hidePosionImage"))
        {
            CancelInvoke("hidePosionImage");
        }

        JSONObject json = new JSONObject(packet);

        if (json == null || json.GetField("code") == null)
        {
            showErrorMessage();
            return;
        }

        string code = json.GetField("code").str;
        if (code.Equals("Y"))
        {
            string serverTime = json.GetField("desc").str;
            if (serverTime == null)
            {
                showErrorMessage();
                return;
            }

            DateTime loadDate = DateTime.ParseExact(serverTime, "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);

            DateTime endTime = jMainManager.inst.itemBagManager.getEndTime(posionIndex);
            Debug.Log("포션 : " + posionIndex + ", 불러온 시간 : " + loadDate.ToString());
            // Time left until the stored end: an end of 10:50 with server time 10:45 gives 300. A
            // negative value means the potion has expired.
            int sec = (int)(endTime - loadDate).TotalSeconds;

            // Zero still takes the scheduling path, so the hide runs almost at once through
            // Invoke.
            if (sec >= 0)
            {
                Debug.Log("남은 시간 : " + sec);
                Invoke("hidePosionImage", sec);
                setPosionState(true);

                // Restores the same effects that hidePosionImage removes; the two use callbacks in
                // this class do not call these.
                if (posionIndex == 3)
                {
                    jMainManager.inst.fisherManManager.setGreenPosionEffect(true);
                }
                else if (posionIndex == 4)
                {
                    jMainManager.inst.refreshFisheryPercent();
                }
            }
            else
            {
                hidePosionImage();
            }
        }
        else
        {
            showErrorMessage();
        }
    }

    // 포션 오브젝트 활성/비활성
    public void setPosionState(bool usable)
    {
        if (usable)
        {
            object_PosionImage.SetActive(true);
            isUse = true;
            // The object name encodes the state: index 2 is named "Object_Posion_02" while active
            // and "Object_Posion_12" (index + 10) while inactive.
            this.gameObject.name = "Object_Posion_" + posionIndex.ToString("00");
        }
        else
        {
            object_PosionImage.SetActive(false);
            object_PosionInfo.SetActive(false);
            isUse = false;
            this.gameObject.name = "Object_Posion_" + (posionIndex + 10).ToString("00");
        }
        // Item icons are refreshed after every state change, both on and off.
        jMainManager.inst.itemBagManager.refreshItemIcon();
    }

    void showErrorMessage()
    {
        jMainManager.inst.itemBagManager.showErrorMessage();
    }

    void OnApplicationPause(bool pause)
    {
        if (!pause)
        {
            // On resume the timer is rebuilt from server time. On pause any pending hide is
            // dropped, so it cannot fire from stale local timing.
            checkPosion();
        }
        else
        {
            if (IsInvoking("hidePosionImage"))
            {
                CancelInvoke("hidePosionImage");
            }
        }
    }
}
