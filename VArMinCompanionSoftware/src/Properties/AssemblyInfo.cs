// log4net reads its configuration (the RollingFileAppender) from the program's .exe.config, and
// re-reads it when that file changes.
[assembly: log4net.Config.XmlConfigurator(Watch = true)]
