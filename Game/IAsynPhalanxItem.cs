/// <summary>
/// An item of an AsynPhalanx, drawn from its data.
/// </summary>
public interface IAsynPhalanxItem<T>
{
    T data { get; set; }
}
