/// <summary>
/// A message popup with one (Normal) or two (Select) buttons.
/// </summary>
public class jSimplePopupManager : MonoSingleton<jSimplePopupManager> {

	public delegate void POPUP_CALLBACK(string param);

	public enum PopupType {
		PopupType_Normal,
		PopupType_Select
	}

	public void showSimplePopup(string ment, float duration, PopupType type, POPUP_CALLBACK okCallback, string okParam, POPUP_CALLBACK cancelCallback, string cancelParam, string cancelText, string okText) {
	}

	public void hideSimplePopup() {
	}
}
