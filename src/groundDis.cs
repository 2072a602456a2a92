using UnityEngine;
using System;
 
[Serializable]
public class groundDis : MonoBehaviour {

public Material mat;//材料
public Material mat2;//材料
public Material mat3;//材料2
public Material mat4;//材料2
public Material mat5;//材质
public Material mat6;//材质
public float colorA = 1f;//材料不透明度
public float i;
public bool outLine;
public bool recover = false;//是否是修复模式
	

    public void Start()
    {


    }
	/// <summary>
	/// On death, the walk-fade materials are forced back to opaque and the recover-mode materials
	/// back to transparent, restoring their starting look.
	/// </summary>
	public void LateUpdate (){
		if(playerconfig.dead == true && recover == false){//常规设定下
		var a=1;//材质A设置
		var b=mat.color;//材质A设置
		b.a=a;//材质A设置
		mat.color=b;//材质A设置
		var g=1;//材质A设置
		var j=mat2.color;//材质A设置
		j.a=g;//材质A设置
		mat2.color=j;//材质A设置
		var n=1;//材质A设置
		var w=mat5.color;//材质A设置
		w.a=n;//材质A设置
		mat5.color=w;//材质A设置
		}else if(playerconfig.dead == true && recover == true){//修复模式
		var x=0;//材质A设置
		var y=mat3.color;//材质A设置
		y.a=x;//材质A设置
		mat3.color=y;//材质A设置
		var z=0;//材质A设置
		var u=mat4.color;//材质A设置
		u.a=z;//材质A设置
		mat4.color=u;//材质A设置
		var by=0;//材质A设置
		var i1=mat6.color;//材质A设置
		i1.a=by;//材质A设置
		mat6.color=i1;//材质A设置
		}
	}
	
	/// <summary>
	/// outLine is true while the player is inside the trigger. Normal mode fades mat, mat2 and mat5
	/// while the player stands on the platform and brings them back on exit. Recover mode does the
	/// opposite with mat3, mat4 and mat6.
	/// </summary>
	public void Update () {
  
        if(outLine==true){
			if(recover==false){//常规设定下
        // The alpha steps at most once per 0.05 s. The limit check runs before the step, so alpha
        // can end slightly past the range. For example, a fade goes from 1 to about 0 in 10 steps,
        // roughly 0.5 s.
        if (i < 0.05f || colorA < 0){
		}else{//设定常规下，行走过程中透明物体的消失
		colorA = colorA-0.1f;
		var a=colorA;//材质A设置
		var b=mat.color;//材质A设置
		b.a=a;//材质A设置
		mat.color=b;//材质A设置
		var g=colorA;//材质A设置
		var j=mat2.color;//材质A设置
		j.a=g;//材质A设置
		mat2.color=j;//材质A设置
		var n=colorA;//材质A设置
		var w=mat5.color;//材质A设置
		w.a=n;//材质A设置
		mat5.color=w;//材质A设置
		i=0;
		}
		}else if(recover==true){
			 if (i < 0.05f || colorA > 1){
		}else{//修复模式行走过程中透明物体的出现
		// Appearing uses +0.2 steps, so from 0 it reaches full opacity in 5 steps, twice as fast
		// as fading.
		colorA = colorA+0.2f;
		var x=colorA;//材质A设置
		var y=mat3.color;//材质A设置
		y.a=x;//材质A设置
		mat3.color=y;//材质A设置
		var z=colorA;//材质A设置
		var u=mat4.color;//材质A设置
		u.a=z;//材质A设置
		mat4.color=u;//材质A设置
		var by=colorA;//材质A设置
		var i1=mat6.color;//材质A设置
		i1.a=by;//材质A设置
		mat6.color=i1;//材质A设置
		i=0;
		}
			
		}
		 // Only one of the two outLine blocks runs in a frame, so the timer advances once per
		 // frame.
		 i+=Time.deltaTime;
		 }
		 
		  	if(outLine==false){
			if(recover==false){//常规设定下
        if (i < 0.05f || colorA > 1){
		}else{//设定常规下，行走过程中防止透明物体
		colorA =colorA+0.2f;
		var a=colorA;//材质A设置
		var b=mat.color;//材质A设置
		b.a=a;//材质A设置
		mat.color=b;//材质A设置
		var g=colorA;//材质A设置
		var j=mat2.color;//材质A设置
		j.a=g;//材质A设置
		mat2.color=j;//材质A设置
		var n=colorA;//材质A设置
		var w=mat5.color;//材质A设置
		w.a=n;//材质A设置
		mat5.color=w;//材质A设置
		i=0;
		}
		}else if(recover==true){
			 if (i < 0.05f || colorA < 0){
		}else{
		colorA = colorA-0.1f;//修复模式下，行走过程中防止透明物体复现
		var x=colorA;//材质A设置
		var y=mat3.color;//材质A设置
		y.a=x;//材质A设置
		mat3.color=y;//材质A设置
		var z=colorA;//材质A设置
		var u=mat4.color;//材质A设置
		u.a=z;//材质A设置
		mat4.color=u;//材质A设置
		var by=colorA;//材质A设置
		var i1=mat6.color;//材质A设置
		i1.a=by;//材质A设置
		mat6.color=i1;//材质A设置
		i=0;
		}
			
		}
		 i+=Time.deltaTime;
		  }
		  }
 	public void OnTriggerEnter(Collider other) {
		 if(other.tag=="Player"){
		 outLine=true;} 
	}
	
	 public void OnTriggerExit(Collider other) {
		if(other.tag=="Player"){
		 outLine=false;} 
	}
}
