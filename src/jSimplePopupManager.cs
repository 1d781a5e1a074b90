using UnityEngine;

/// <summary>
/// A message popup. Normal: one button (okText), and with a duration above 0 it closes itself after
/// that many seconds. Select: both buttons, staying until one is tapped. okText goes with
/// okCallback, cancelText with cancelCallback; a tap closes the popup, then calls that button's
/// callback (if any) with its param.
/// </summary>
public class jSimplePopupManager : MonoSingleton<jSimplePopupManager> {

	public delegate void POPUP_CALLBACK(string param);

	public enum PopupType {
		PopupType_Normal,
		PopupType_Select
	}

	public GameObject object_Popup;
	public UILabel label_Ment;
	public GameObject object_Button_Ok;
	public UILabel label_Ok;
	public GameObject object_Button_Cancel;
	public UILabel label_Cancel;

	private POPUP_CALLBACK okCallback, cancelCallback;
	private string okParam, cancelParam;

	public void showSimplePopup(string ment, float duration, PopupType type, POPUP_CALLBACK okCallback, string okParam, POPUP_CALLBACK cancelCallback, string cancelParam, string cancelText, string okText) {
		this.okCallback = okCallback;
		this.okParam = okParam;
		this.cancelCallback = cancelCallback;
		this.cancelParam = cancelParam;

		label_Ment.text = ment;
		label_Ok.text = okText;
		label_Cancel.text = cancelText;
		object_Button_Cancel.SetActive(type == PopupType.PopupType_Select);
		object_Popup.SetActive(true);

		CancelInvoke("hideSimplePopup");
		if (type == PopupType.PopupType_Normal && duration > 0) {
			Invoke("hideSimplePopup", duration);
		}
	}

	public void hideSimplePopup() {
		CancelInvoke("hideSimplePopup");
		object_Popup.SetActive(false);
	}

	public void clickedButton_Ok() {
		hideSimplePopup();
		if (okCallback != null) {
			okCallback(okParam);
		}
	}

	public void clickedButton_Cancel() {
		hideSimplePopup();
		if (cancelCallback != null) {
			cancelCallback(cancelParam);
		}
	}
}
