/*
 * Shows a number on a clickable item and, when clicked, sends that number to MainLogic.SetInput.
 */
using UnityEngine;

public class NumberItem : MonoBehaviour
{
    public UISprite spNum;

    MainLogic mMain;
    int mNum;

    public void Init(int num)
    {
        mMain = MainLogic.m_Instance;

        spNum = transform.Find("Sprite").GetComponent<UISprite>();
        mNum = num;
        if (spNum != null)
        {
            // The sprite name is the number's decimal text, so 7 selects the sprite named "7".
            spNum.spriteName = num.ToString();
        }
    }

    void OnClick()
    {
        // Until Init runs, mMain is null and clicks do nothing.
        if (mMain != null)
        {
            mMain.SetInput(mNum);
        }
    }
}
