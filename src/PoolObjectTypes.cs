/// <summary>
/// The pooled object kinds; Basic_OBJ_Pool indexes its lists by this value, so the pool entries
/// follow this order.
/// </summary>
public enum PoolObjectTypes
{
    Food,
    Asteroids,
    Crates,
    Ice,
    PoopDrift,
    FirePoop,
    Bomb,
    Shield
}
