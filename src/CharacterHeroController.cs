using UnityEngine;

public class CharacterHeroController : CharacterBaseController
{
}
