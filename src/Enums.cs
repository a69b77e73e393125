using UnityEngine;

//Перечисление возможных типов
//пуль для пушек
public enum BulletType {
	Bullet,
	SmallMissile,
	BigMissile,
	HomingMissile,
	TankBullet,
	MLRSRocket
}

//Перечисление возможных вариантов выстрелов
//для пушек
public enum BulletPushType {
	Single, //Один ряд пуль единовременно
	Doubled, //Два ряда пуль единовременно
	Tripled, //Три ряда пуль единовременно
	/// <summary>
	/// The code cycles through every pivot, not only two.
	/// </summary>
	MissileQueue //Один из двух рядов пуль по очереди
}

//Перчисление доступных типов
//камер
public enum CameraType {
	Normal,
	TopView,
	/// <summary>
	/// Keep Count last: its value 2 equals the number of camera types.
	/// </summary>
	Count
}

//Перчисление возможных состояний
//камера игрока во время кат-сцены
//и в процессе геймплея
public enum CameraState {
	Normal, //Обычный полет
	Crashed, //Смерть игрока
	Finished, //"Победа" и приближение к вражескому вертолету и его уничтожение
	Stopped //Полет снизь
}

//Типы взрывов для:
//врагов, техники, вертолета
public enum ExplosionType {
	CarExplosion,
	TankExplosion,
	HeliExplosion
}

//Методы управления вертолетом
public enum MobileControlType {
	Gyro,
	Joystick
}

//Методы передвижения вертолета по оси Y
public enum HeliMovementType {
	FollowPlayer,
	SimpleHorizPeriodicMove,
	CustomCurve
}
