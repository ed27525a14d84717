namespace Utils
{
    /// <summary>
    /// Constantes y enumeraciones de la aplicacion.
    /// </summary>
    public static class ConstantesYEnumeraciones
    {
        /// <summary>
        /// Roles de la aplicacion; Seed guarda cada nombre como un rol.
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
