/*
 * Keeps one lazily created, shared map from each PersonalProp kind to its spawned GameObject.
 * AddProp destroys every stored object first, so the map holds at most one prop. A prop counts as
 * unfinished while its Animation has playAutomatically set.
 */
using System.Collections.Generic;
using UnityEngine;

public class PersonalShopperData {

	private Dictionary<PersonalProp,GameObject> personalProps;
	public PersonalShopperData() {
		personalProps = new Dictionary<PersonalProp,GameObject>();
	}
	private static PersonalShopperData _this = null;
	public static PersonalShopperData Instance {
		get {
			// Created on first access, with no locking.
			if(_this==null) {_this = new PersonalShopperData();}
			return _this;
		}
	}
	public void SetPropEnable(bool pEnable) {
		if(personalProps == null) return;
		foreach(PersonalProp tKey in personalProps.Keys) {
			personalProps[tKey].SetActive(pEnable);
		}
	}
	public bool ContainsGlass() {
		return personalProps.ContainsKey(PersonalProp.Glass);
	}
	public void AddProp(PersonalProp pProp,GameObject pGO) {
		CleanProp();
		personalProps = new Dictionary<PersonalProp, GameObject> ();
		personalProps.Add(pProp,pGO);
	}
	public void CleanProp() {
		foreach(PersonalProp tKey in personalProps.Keys) {
			// Each stored object is destroyed before the map is replaced.
			GameObject.Destroy(personalProps[tKey]);
		}
		personalProps = new Dictionary<PersonalProp, GameObject> ();
	}
	public GameObject GetProp(PersonalProp pProp) {
		if(personalProps.ContainsKey(pProp)) {
			return personalProps[pProp];
		}
		return null;
	}
	public void SetPropActive(PersonalProp pProp,bool enable) {
		if(!personalProps.ContainsKey(pProp)) {return;}
		personalProps[pProp].SetActive(enable);
	}
	public bool PropStatusFinished() {
		foreach(PersonalProp tKey in personalProps.Keys) {
			// Stops at the first prop still marked playAutomatically, and an empty map counts as
			// finished.
			if(personalProps[tKey].GetComponent<Animation>().playAutomatically) {
				return false;
			}
		}
		return true;
	}
	public PersonalPropController UnFinishPropCtrl() {
		// Returns the controller under the first unfinished prop, or null when every prop is
		// finished.
		if(PropStatusFinished()) return null;
		foreach(PersonalProp tKey in personalProps.Keys) {
			if(personalProps[tKey].GetComponent<Animation>().playAutomatically) {
				return personalProps[tKey].GetComponentInChildren<PersonalPropController>();
			}
		}
		return null;
	}
}
