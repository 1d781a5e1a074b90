using System.Collections.Generic;

/// <summary>
/// The coupon and quiz codes already used, kept in ES2; jParseManager.setUserData uploads them
/// and a load puts them back here.
/// </summary>
public class jCouponQuizManager : MonoSingleton<jCouponQuizManager> {

	private static string CouponQuiz_Used = "CouponQuiz_Used";

	public List<string> getUsedCouponQuiz() {
		return ES2.Exists(CouponQuiz_Used) ? ES2.Load<List<string>>(CouponQuiz_Used) : new List<string>();
	}

	public void setUsedCouponQuiz(List<string> codes) {
		ES2.Save(codes, CouponQuiz_Used);
	}
}
