// Stand-in for the org.xmlresolver.xmlresolver_data assembly (the XML Resolver's catalog data under Saxon-HE .NET).
// Callers only load it by name to hand it to ikvm.runtime.Startup; Saxon-HE for Java resolves on its own.
