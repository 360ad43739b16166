/*
 * Loads the card sprites keyed by the number in each asset's name and builds 54 card objects from
 * one prefab, with weights 1 to 54. It then moves three random cards into a separate lord list, so
 * 51 stay in the draw pool. SpawnCardUI takes a random card out of the pool and activates it, and
 * ReturnCard puts one back. Instance finds the scene's component the first time it is read. Awake
 * fills the pool, so it must run before any spawn.
 */
using System.Collections.Generic;
using UnityEngine;
public class CardPool : MonoBehaviour
{
    private Dictionary<int, Sprite> spritesDic = new Dictionary<int, Sprite>();
    private List<CardUI> cardsPool = new List<CardUI>();
    private List<CardUI> lordCards = new List<CardUI>();

    private static CardPool instance;
    public static CardPool Instance
    {
        get
        {
            if (instance == null)
                instance = FindObjectOfType<CardPool>();
            return instance;
        }
    }
    private void Awake()
    {
        foreach (var item in Resources.LoadAll("CardPrefab/CardSprites"))
        {
            // Strips the " (UnityEngine.Sprite)" suffix that ToString adds, leaving the asset
            // name. Names that aren't whole numbers are skipped, and a duplicate number makes Add
            // throw.
            string s = item.ToString().Replace(" (UnityEngine.Sprite)", "");
            if (!int.TryParse(s, out int i)) continue;
            spritesDic.Add(i, item as Sprite);
        }
        InitCardsPool();
    }

    private void InitCardsPool()
    {
        GameObject cardsHandle = new GameObject();
        cardsHandle.name = "CardsHandler";
        GameObject cardPrefab = Resources.Load<GameObject>("CardPrefab/Card");
        // Each weight from 1 to 54 needs a loaded sprite; a missing one makes spritesDic[weight]
        // throw.
        for (int i = 1; i <= 54; i++)
        {
            CardUI card = Instantiate(cardPrefab).GetComponent<CardUI>();
            card.name = i.ToString();
            SetCard(card, i, cardsHandle.transform);
        }
        // Runs after all 54 cards are pooled, so the pool ends with 51, which is three hands of
        // 17.
        for (int i = 0; i < 3; i++)
        {
            CardUI lordCard = cardsPool[Random.Range(0, cardsPool.Count)];
            cardsPool.Remove(lordCard);
            lordCards.Add(lordCard);
        }
    }

    private void SetCard(CardUI cardUI, int weight, Transform parent)
    {
        BaseCard baseCard = new BaseCard();
        baseCard.cardWeight = weight;
        Sprite sprite = spritesDic[weight];
        // Dropping the entry lets each sprite be handed out once; a second SetCard for the same
        // weight would throw.
        spritesDic.Remove(weight);
        cardUI.InitCardUI(baseCard, cardUI.name, sprite, parent);
        cardsPool.Add(cardUI);
    }

    /// <summary>
    /// Returns the same list instance on every call, with its three cards switched on.
    /// </summary>
    public List<CardUI> GetLordCard(CardOwnerType owner)
    {
        for (int i = 0; i < 3; i++)
        {
            lordCards[i].gameObject.SetActive(true);
        }
        return lordCards;
    }

    public CardUI SpawnCardUI()
    {
        // Random.Range with ints excludes the upper bound, so any pooled card can be picked; on an
        // empty pool the index throws.
        CardUI card = cardsPool[Random.Range(0, cardsPool.Count)];
        cardsPool.Remove(card);
        card.gameObject.SetActive(true);
        return card;
    }

    /// <summary>
    /// Only re-adds the card to the list; it stays active and keeps its parent.
    /// </summary>
    public void ReturnCard(CardUI cardUI)
    {
        if (!cardsPool.Contains(cardUI))
            cardsPool.Add(cardUI);
    }
}
