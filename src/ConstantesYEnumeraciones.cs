namespace Utils
{
    public static class ConstantesYEnumeraciones
    {
        /// <summary>
        /// Roles de la aplicacion; Seed guarda el nombre de cada uno.
        /// </summary>
        public enum Roles
        {
            Tecnico,
            Secretario,
            Designador,
            Recepcionista,
            Responsable,
            Cliente
        }
    }
}
