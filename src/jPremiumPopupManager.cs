/*
 * Shows the premium special offer popup when the isUsableSPM flag allows it, no event is playing
 * and the player owns no special fisherman. Its buttons start in-app purchases and close the popup
 * one second later.
 */
using UnityEngine;

public class jPremiumPopupManager : MonoBehaviour {

    public GameObject object_PremiumPopup;

    public GameObject object_PremiumItem1;
    public GameObject object_PremiumItem2;

    // 프리미엄 스페셜 팝업 오픈
    public void showPurchasePopup()
    {
        // 뽑을 수 있는 상태인지 체크.
        if (!jUserDefine.isUsableSPM)
        {
            return;
        }

        // These returns happen before the flag is cleared, so the chance is kept for a later call.
        if (jUserDefine.isPlayingEvent)
        {
            return;
        }

        // 뽑았다.
        jUserDefine.isUsableSPM = false;

        // Once the flag is cleared, the chance is used up even if the popup is not shown. The loop
        // sets this to the first owned index plus one, e.g. owned at index 2 gives 3, so it stays
        // 0 only when none are owned.
        int nextSPMIndex = 0;
        bool[] spmArray = jUserData.inst.getSpecialFisherman_All();
        for (int i = 0; i < jUserData.SpecialFisherMan_Count; i++)
        {
            // 이미 구매한 프리미엄이 있으면
            if (spmArray[i])
            {
                nextSPMIndex = i + 1;
                break;
            }
        }

        // 아직 한번도 구매한 적이 없으면
        if (nextSPMIndex == 0)
        {
            // 이벤트 안 보이게
            jEventManager.inst.hideEvent();

            // Only the first item is shown in this popup.
            object_PremiumPopup.SetActive(true);
            object_PremiumItem1.SetActive(true);
            object_PremiumItem2.SetActive(false);
        }
    }

    // 닫기 버튼
    public void clickedButton_Close()
    {
        jAudioManager.inst.playSfx("button");
        object_PremiumPopup.SetActive(false);

        object_PremiumItem1.SetActive(false);
        object_PremiumItem2.SetActive(false);
    }

    // 프리미엄스페셜 구매
    public void clickedButton_PurchaseItem1()
    {
        jAudioManager.inst.playSfx("button");
        // The purchase starts at once and the popup closes one second later.
        Invoke("clickedButton_Close", 1f);

        SA_Singleton<BecomeInappManager>.Instance.InappPurchase("bf_spm_30000");
    }

    // 2종 프리미엄스페셜 구매
    public void clickedButton_PurchaseItem2(GameObject button)
    {
        // 스페셜 인덱스는 버튼 이름 끝자리
        int spmIndex = int.Parse(button.name.Substring(button.name.Length - 1, 1));

        jAudioManager.inst.playSfx("button");
        Invoke("clickedButton_Close", 1f);

        // The last character of the button name picks the product, e.g. a name ending in "2" uses
        // InAppProducts[15]. int.Parse throws if that character is not a digit.
        FenrivikBilling.Instance.InappPurchaseProduct(FenrivikBilling.InAppProducts[13 + spmIndex]);
    }
}
