using System.Collections.Generic;

/// <summary>
/// The coupon and quiz codes already used.
/// </summary>
public class jCouponQuizManager : MonoSingleton<jCouponQuizManager> {

	public List<string> getUsedCouponQuiz() {
		return new List<string>();
	}

	public void setUsedCouponQuiz(List<string> codes) {
	}
}
