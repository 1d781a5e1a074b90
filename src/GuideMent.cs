/*
 * Plain data record pairing an index with one guide text line.
 */
using UnityEngine;


public class GuideMent{
	public int index;
	public string ment = string.Empty;
}
