// A small working replacement for the vp_Timer add-on, written from its callers: In(seconds,
// callback) runs the callback once, when that many seconds of game time have passed. The timers
// live on a hidden object of the scene, so a level load ends those still pending.
using System;
using System.Collections.Generic;
using UnityEngine;

public class vp_Timer : MonoBehaviour
{
	static vp_Timer host;
	List<float> times = new List<float>();
	List<Action> callbacks = new List<Action>();

	public static void In(float seconds, Action callback){
		if(host == null || !GameObject.scene.Contains(host.gameObject)){
			host = new GameObject("vp_Timer").AddComponent<vp_Timer>();
		}
		host.times.Add(Time.time + seconds);
		host.callbacks.Add(callback);
	}

	void Update ()
	{
		for(int i = 0; i < times.Count; i++){
			if(times[i] <= Time.time){
				Action callback = callbacks[i];
				times.RemoveAt(i);
				callbacks.RemoveAt(i);
				i--;
				callback();
			}
		}
	}
}
