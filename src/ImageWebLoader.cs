namespace telmeRex.Utils {
    /// <summary>
    /// Загрузчик изображений с веб-сервера.
    /// </summary>
    public class ImageWebLoader {
    }
}
