public interface ISaveLoadInterface
{
    void Save();

    void Load();

    void Clear();
}
