/*
 * Fires trigger parameters on one shared static Animator; call setAnimation before jump, die or
 * fall.
 */
using UnityEngine;

public class AnimationController{
	static Animator animation;

	private static void play(string animationType){
		animation.SetTrigger(animationType);
	}

	//BEGIN -> Metodos chamados nas classes do jogo:
	public static void jump(){
		play ("jump");
	}

	public static void die(){
		play ("die");
	}

	public static void fall(){
		play ("fall");
	}

	public static void setAnimation(Animator anim){
		animation = anim;
	}
	//END
}
