using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
using System;
using System.Xml.Schema;
using System.ComponentModel;
namespace PrineVia.CXml.V1_2_031.cXml {
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true, Namespace="uri:xades")]
[XmlRootAttribute(Namespace="uri:xades", IsNullable=false)]
public class UnsignedSignatureProperties {
    
    private object[] itemField;
    
    private string idField;
    
    
    [XmlElementAttribute("ArchiveTimeStamp", typeof(ArchiveTimeStamp))]
    [XmlElementAttribute("AttrAuthoritiesCertValues", typeof(AttrAuthoritiesCertValues))]
    [XmlElementAttribute("AttributeCertificateRefs", typeof(AttributeCertificateRefs))]
    [XmlElementAttribute("AttributeRevocationRefs", typeof(AttributeRevocationRefs))]
    [XmlElementAttribute("AttributeRevocationValues", typeof(AttributeRevocationValues))]
    [XmlElementAttribute("CertificateValues", typeof(CertificateValues))]
    [XmlElementAttribute("CompleteCertificateRefs", typeof(CompleteCertificateRefs))]
    [XmlElementAttribute("CompleteRevocationRefs", typeof(CompleteRevocationRefs))]
    [XmlElementAttribute("CounterSignature", typeof(CounterSignature))]
    [XmlElementAttribute("RefsOnlyTimeStamp", typeof(RefsOnlyTimeStamp))]
    [XmlElementAttribute("RevocationValues", typeof(RevocationValues))]
    [XmlElementAttribute("SigAndRefsTimeStamp", typeof(SigAndRefsTimeStamp))]
    [XmlElementAttribute("SignatureTimeStamp", typeof(SignatureTimeStamp))]
    public object[] Items {
        get {
            return this.itemField;
        }
        set {
            this.itemField = value;
        }
    }
    
    /// <remarks/>
    [XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://tempuri.org/cXML", DataType="ID")]
    public string Id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
}
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true, Namespace="uri:xades")]
[XmlRootAttribute(Namespace="uri:xades", IsNullable=false)]
public class AttributeRevocationRefs {
    
    private CRLRef[] cRLRefsField;
    
    private OCSPRef[] oCSPRefsField;
    
    private string[] otherRefsField;
    
    private string idField;
    
    /// <remarks/>
    [XmlArrayItemAttribute("CRLRef", IsNullable=false)]
    public CRLRef[] CRLRefs {
        get {
            return this.cRLRefsField;
        }
        set {
            this.cRLRefsField = value;
        }
    }
    
    /// <remarks/>
    [XmlArrayItemAttribute("OCSPRef", IsNullable=false)]
    public OCSPRef[] OCSPRefs {
        get {
            return this.oCSPRefsField;
        }
        set {
            this.oCSPRefsField = value;
        }
    }
    
    /// <remarks/>
    [XmlArrayItemAttribute("OtherRef", IsNullable=false)]
    public string[] OtherRefs {
        get {
            return this.otherRefsField;
        }
        set {
            this.otherRefsField = value;
        }
    }
    
    /// <remarks/>
    [XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://tempuri.org/cXML", DataType="ID")]
    public string Id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
}
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true, Namespace="uri:xades")]
[XmlRootAttribute(Namespace="uri:xades", IsNullable=false)]
public class AttributeRevocationValues {
    
    private EncapsulatedCRLValue[] cRLValuesField;
    
    private EncapsulatedOCSPValue[] oCSPValuesField;
    
    private string[] otherValuesField;
    
    private string idField;
    
    /// <remarks/>
    [XmlArrayItemAttribute("EncapsulatedCRLValue", IsNullable=false)]
    public EncapsulatedCRLValue[] CRLValues {
        get {
            return this.cRLValuesField;
        }
        set {
            this.cRLValuesField = value;
        }
    }
    
    /// <remarks/>
    [XmlArrayItemAttribute("EncapsulatedOCSPValue", IsNullable=false)]
    public EncapsulatedOCSPValue[] OCSPValues {
        get {
            return this.oCSPValuesField;
        }
        set {
            this.oCSPValuesField = value;
        }
    }
    
    /// <remarks/>
    [XmlArrayItemAttribute("OtherValue", IsNullable=false)]
    public string[] OtherValues {
        get {
            return this.otherValuesField;
        }
        set {
            this.otherValuesField = value;
        }
    }
    
    /// <remarks/>
    [XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://tempuri.org/cXML", DataType="ID")]
    public string Id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
}
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true, Namespace="uri:xades")]
[XmlRootAttribute(Namespace="uri:xades", IsNullable=false)]
public class CompleteRevocationRefs {
    
    private CRLRef[] cRLRefsField;
    
    private OCSPRef[] oCSPRefsField;
    
    private string[] otherRefsField;
    
    private string idField;
    
    /// <remarks/>
    [XmlArrayItemAttribute("CRLRef", IsNullable=false)]
    public CRLRef[] CRLRefs {
        get {
            return this.cRLRefsField;
        }
        set {
            this.cRLRefsField = value;
        }
    }
    
    /// <remarks/>
    [XmlArrayItemAttribute("OCSPRef", IsNullable=false)]
    public OCSPRef[] OCSPRefs {
        get {
            return this.oCSPRefsField;
        }
        set {
            this.oCSPRefsField = value;
        }
    }
    
    /// <remarks/>
    [XmlArrayItemAttribute("OtherRef", IsNullable=false)]
    public string[] OtherRefs {
        get {
            return this.otherRefsField;
        }
        set {
            this.otherRefsField = value;
        }
    }
    
    /// <remarks/>
    [XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://tempuri.org/cXML", DataType="ID")]
    public string Id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
}
    /// <remarks/>
    [GeneratedCodeAttribute("xsd", "4.6.1055.0")]
[Serializable()]
[DebuggerStepThroughAttribute()]
[DesignerCategoryAttribute("code")]
[XmlTypeAttribute(AnonymousType=true, Namespace="uri:xades")]
[XmlRootAttribute(Namespace="uri:xades", IsNullable=false)]
public class RevocationValues {
    
    private EncapsulatedCRLValue[] cRLValuesField;
    
    private EncapsulatedOCSPValue[] oCSPValuesField;
    
    private string[] otherValuesField;
    
    private string idField;
    
    /// <remarks/>
    [XmlArrayItemAttribute("EncapsulatedCRLValue", IsNullable=false)]
    public EncapsulatedCRLValue[] CRLValues {
        get {
            return this.cRLValuesField;
        }
        set {
            this.cRLValuesField = value;
        }
    }
    
    /// <remarks/>
    [XmlArrayItemAttribute("EncapsulatedOCSPValue", IsNullable=false)]
    public EncapsulatedOCSPValue[] OCSPValues {
        get {
            return this.oCSPValuesField;
        }
        set {
            this.oCSPValuesField = value;
        }
    }
    
    /// <remarks/>
    [XmlArrayItemAttribute("OtherValue", IsNullable=false)]
    public string[] OtherValues {
        get {
            return this.otherValuesField;
        }
        set {
            this.otherValuesField = value;
        }
    }
    
    /// <remarks/>
    [XmlAttributeAttribute(Form=System.Xml.Schema.XmlSchemaForm.Qualified, Namespace="http://tempuri.org/cXML", DataType="ID")]
    public string Id {
        get {
            return this.idField;
        }
        set {
            this.idField = value;
        }
    }
}
}
