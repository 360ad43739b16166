/*
 * Binds a BaseCard and its sprite to a UI card. Clicking toggles selection and moves the card 20
 * units up or down. Awake caches the components that InitCardUI and Selected use, so it must run
 * first. InitCardUI leaves the card inactive until CardPool spawns it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 可以手操此类
/// </summary>
public class CardUI : MonoBehaviour
{
    private GameObject cardPrefab;
    public BaseCard card;
    RectTransform rect;
    Image image;
    Button btn;

    bool isSelected;
    public bool IsSelected
    {
        get
        {
            return isSelected;
        }
    }

    private void Awake()
    {
        cardPrefab = this.gameObject;
        rect = GetComponent<RectTransform>();
        image = GetComponent<Image>();
        btn = GetComponent<Button>();
        btn.onClick.AddListener(Selected);
    }

    /// <summary>
    /// 将UI与卡牌类绑定
    /// </summary>
    public void InitCardUI(BaseCard baseCard, string name, Sprite sprite, Transform parent)
    {
        card = baseCard;
        this.gameObject.name = name;
        image.sprite = sprite;
        transform.SetParent(parent,false);
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 当前选中状态的选取
    /// </summary>
    public void Selected()//点击选择
    {
        isSelected = !isSelected;
        // Two clicks bring the card back to where it started. SetPos while selected drops the
        // offset, but isSelected stays true.
        rect.localPosition += new Vector3(0, isSelected ? 20 : -20, 0);
    }

    public void SetParent(RectTransform parent) => rect.SetParent(parent, false);

    public void SetPos(Vector3 pos) => rect.localPosition = pos;
}
