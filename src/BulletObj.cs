/*
 * Holds the tuning values for one kind of bullet as public mutable fields. The parameterless
 * constructor fills in fixed defaults, and the other constructor copies each argument in order.
 */
using UnityEngine;

public class BulletObj{
	public float speed,damage,liveTime;
	public Vector3 moveVector;
	public float fireTime,bulletSize;
	public float moveSpeed;
	public int bulletType;
	public BulletObj()
	{
		speed =1f;
		damage =5f;
		liveTime =1.5f;
		moveVector =Vector3.zero;
		fireTime =0.5f;
		bulletSize=1f;
		moveSpeed=2f;
		bulletType =1;
	}
	/// <summary>
	/// The argument order follows the fields: speed, damage, liveTime, move vector, fireTime,
	/// bulletSize, moveSpeed, bulletType.
	/// </summary>
	public BulletObj(float _speed,float _damage,float _liveTime,Vector3 _movementVec,float _fireTime,float _bulletSize,float _moveSpeed,int _bulletType)
	{
		speed =_speed;
		damage =_damage;
		liveTime =_liveTime;
		moveVector =_movementVec;
		fireTime =_fireTime;
		bulletSize=_bulletSize;
		moveSpeed=_moveSpeed;
		bulletType =_bulletType;
	}
 }
