namespace OutlookSyncDb.SynchronizeProfile.Forms {
    /// <summary>
    /// Members get implicit values in declaration order: Xml 0, Xslt 1, Json 2.
    /// </summary>
    public enum XmlEditType {
        Xml,
        Xslt,
        Json,
    }
}
