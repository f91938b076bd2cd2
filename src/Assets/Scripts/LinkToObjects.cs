/*
 * Holds inspector-assigned references to eight GameObjects and five AudioClips; the class declares
 * no methods, only these fields.
 */
using UnityEngine;

public class LinkToObjects : MonoBehaviour {

public GameObject Obj_1;
public GameObject Obj_2;
public GameObject Obj_3;
public GameObject Obj_4;
public GameObject Obj_5;
public GameObject Obj_6;
public GameObject Obj_7;
public GameObject Obj_8;

public AudioClip sound_1;
public AudioClip sound_2;
public AudioClip sound_3;
public AudioClip sound_4;
public AudioClip sound_5;

}
