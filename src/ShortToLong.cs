/*
 * Oscillates the object's local X scale between minX and maxX. Update writes the current width a
 * into the scale and flips direction at either bound, and toLong or toShort steps a by speedX once
 * the shared timer i passes 0.01 seconds.
 */
using UnityEngine;
using System;
 
[Serializable]
public class ShortToLong : MonoBehaviour {
 
    [Header("设置X的最大值和最小值")]
    public float minX = 5;
    public float maxX = 20;

    [Header("设置X的速度")]
    public float speedX = 0.1f;

    private float a;
	private	bool longMode;
	private float i;
    // Use this for initialization
    void Start()
    {
       // Starting at maxX makes the first Update pick the shrinking direction.
       a=maxX;
    }

    private void Update()
    {
     var f=a;
     var w=transform.localScale;
     w.x=f;
	 transform.localScale=w;
       if (a<=minX)
       {
			longMode = true;
       }

        if (a>=maxX)
        {
		longMode = false;
        }
			
			if (longMode == true)
		{
			toLong();
		}else{
			toShort();
		}
       
    }

    #region 变长
    public void toLong()
    {
          if (i < 0.01f){//计时器
        }else{
        a+=speedX;
        i = 0;
		}
		 i+=Time.deltaTime;
    }
    #endregion

    #region 变短
    public void toShort()
    {
          if (i < 0.01f){//计时器
        }else{
        a-=speedX;
        i=0;
		}
		 i+=Time.deltaTime;
    }
    #endregion
}
