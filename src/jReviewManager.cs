using UnityEngine;

/// <summary>
/// The store review request.
/// </summary>
public class jReviewManager : MonoBehaviour {
}
