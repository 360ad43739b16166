using UnityEngine;

/// <summary>
/// CardPool gives each card a distinct weight from 1 to 54, and hands sort ascending by it.
/// </summary>
[System.Serializable]
public class BaseCard
{
    // 参考表
    // 3,4,5,6,7,8,9,10,J,Q,K,A,2.S,x,X
    public int cardWeight; // 权重 从小到大 3~A 2 小王 大王
}
