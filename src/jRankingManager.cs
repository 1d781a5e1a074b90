/*
 * Declares an empty ranking component with no fields or behaviour.
 */
using UnityEngine;

public class jRankingManager : MonoBehaviour 
{
}
