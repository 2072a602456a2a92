/*
 * Moves the object through a four-phase cycle: FixedUpdate advances phase j every 0.48 seconds and
 * picks a vertical speed, and LateUpdate applies that speed with Translate.
 */
using UnityEngine;
using System;
using SonicBloom.Koreo;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

[Serializable]
public class musicCube : MonoBehaviour {
    public AudioClip soundD;
	
	public float i; //音乐播放计数器
	public float j;
	private Vector3 velocity = Vector3.zero;	// Used to store the character's movement.
	private float speed;
		public Vector3 homePoint;
		public float movePoint;
		public float moveSpeed;
    public monsterMode mode;
	
	public void Start() {
	// Starting the counter at 1 makes the first FixedUpdate advance j to 1, so movement begins at
	// once.
	i = 1;
				homePoint=transform.position;
	}
	public void LateUpdate(){
		// Translate uses the speed stored on the previous LateUpdate, because velocity is
		// refreshed only after moving.
		transform.Translate(velocity * Time.deltaTime);
		velocity.x = 0;
		velocity.y = speed;
	}
	public void FixedUpdate(){
	if(i >= 0.48f){
	j+=1;
	if(j==4){
	j=0;
	}
	i=0;
	}
	i+=Time.deltaTime;
	// Phases 0 and 2 hold still. Phase 1 heads for movePoint and phase 3 returns to homePoint,
	// each snapping y and zeroing speed on arrival. A full cycle takes 1.92 seconds.
	if(j==0){
			speed=0;
	
	}else if(j==1){
	if(mode==monsterMode.up){
			speed=moveSpeed;
			if(transform.position.y>=movePoint){
			speed=0;
			var f=movePoint;
		var p=transform.position;
		p.y=f;
		transform.position=p;
			}
			
		}else if(mode==monsterMode.down){
			speed=moveSpeed*-1;
			if(transform.position.y<=movePoint){
			speed=0;
			var g=movePoint;
		var w=transform.position;
		w.y=g;
		transform.position=w;
			}
			
		}
	
	}else if(j==2){
			speed=0;
	
	}else if(j==3){
	if(mode==monsterMode.up){
			speed=moveSpeed*-1;
			if(transform.position.y<=homePoint.y){
			speed=0;
			var h=homePoint.y;
		var x=transform.position;
		x.y=h;
		transform.position=x;
			}

		}else if(mode==monsterMode.down){
			speed=moveSpeed;
			if(transform.position.y>=homePoint.y){
			speed=0;
			var l=homePoint.y;
		var z=transform.position;
		z.y=l;
		transform.position=z;
			}
			
		}
	
	}
	
	}
	
}
