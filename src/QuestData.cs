using UnityEngine;

using System.Xml.Serialization;


/// <summary>
/// Text and reward for one quest. The string fields default to empty, never null.
/// </summary>
public class QuestData
{
    // 퀘스트 번호 ( 0 ~ )
    public int index;

    // 보상금
    public float reward;

    // 퀘스트 이름
    public string name = string.Empty;
    // 퀘스트 내용
    public string contents = string.Empty;
    // 퀘스트 시작 텍스트
    public string prologue = string.Empty;
    // 퀘스트 끝 텍스트
    public string epilogue = string.Empty;
}
