/*
 * Four CommentBox subclasses, each passing a fixed hint for one stage of building the cycle to the
 * protected base constructor, which shows it in a docked label. The stages are placing the first
 * point A, choosing B on a line through A, placing C, and picking D at a crossing point to close
 * the cycle.
 */
namespace GraphTest
{
    // wskazówki dla kolejnych etapów tworzenia cyklu (CycleInfo.DisplayInfoWindow)
    public class CommentText : CommentBox
    {
        public CommentText() : base("Kliknij na wykresie p–V, aby umieścić pierwszy punkt A " +
            "określający stan gazu.\n\nPunkt może leżeć w dowolnym miejscu wykresu, " +
            "poniżej dozwolonej temperatury.") { }
    }

    public class CommentBox2 : CommentBox
    {
        public CommentBox2() : base("Przez punkt A poprowadzono izochorę, adiabatę, izotermę " +
            "i izobarę.\n\nKolejny punkt B umieść na jednej z tych linii – " +
            "wyznaczy ona rodzaj przemiany A→B.") { }
    }

    public class CommentBox3 : CommentBox
    {
        public CommentBox3() : base("Punkt C umieść na jednej z linii poprowadzonych przez " +
            "punkt B (przemiana inna niż A→B).\n\nWybranie jednego z zaznaczonych punktów " +
            "przecięcia zamyka cykl trzech przemian ABCA.") { }
    }

    public class CommentBox4 : CommentBox
    {
        public CommentBox4() : base("Ostatni punkt D musi być jednym z zaznaczonych punktów " +
            "przecięcia linii przechodzących przez punkty C i A.\n\nJego wybranie zamyka " +
            "cykl termodynamiczny ABCDA.") { }
    }
}
