/*
 * Holds the signed-in user, the three seats' player models and the hand cards in one scene object,
 * which is found on first access.
 */
using System.Collections.Generic;
using UnityEngine;

public class UserInfo : MonoBehaviour
{
    private static UserInfo instance;
    public static UserInfo Instance
    {
        // Searches the scene only while the cache is null, and returns null if no UserInfo object
        // exists.
        get
        {
            if (instance == null)
                instance = FindObjectOfType<UserInfo>();
            return instance;
        }
    }

    public UserModel userModel;
    public PlayerModel curPlayerModel;
    public PlayerModel leftPlayerModel;
    public PlayerModel rightPlayerModel;
    public List<CardUI> handCards;

}
