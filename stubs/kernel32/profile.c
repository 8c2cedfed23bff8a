/* Stand-in for kernel32's GetPrivateProfileString, which Mono does not have: it reads a value
 * from an INI file. Mono maps kernel32.dll to this library (see App.config), so
 * Utilities.ReadINIValue runs unchanged. Backslashes in the path are read as slashes, so
 * "\RP121032.ini" is the file /RP121032.ini, as MONO_IOMAP=all reads it in File.Exists. */
#include <ctype.h>
#include <stdio.h>
#include <string.h>
#include <strings.h>

static char *trim(char *s)
{
    char *end;
    while (isspace((unsigned char)*s))
        s++;
    end = s + strlen(s);
    while (end > s && isspace((unsigned char)end[-1]))
        *--end = '\0';
    return s;
}

static int copy_out(const char *value, char *ret, int size)
{
    if (size <= 0)
        return 0;
    strncpy(ret, value, (size_t)size - 1);
    ret[size - 1] = '\0';
    return (int)strlen(ret);
}

int GetPrivateProfileString(const char *section, const char *key, const char *def,
                            char *ret, int size, const char *fileName)
{
    char path[4096], line[4096];
    FILE *file;
    int inSection = 0;
    size_t i;

    strncpy(path, fileName, sizeof(path) - 1);
    path[sizeof(path) - 1] = '\0';
    for (i = 0; path[i]; i++)
        if (path[i] == '\\')
            path[i] = '/';

    file = fopen(path, "r");
    if (file == NULL)
        return copy_out(def ? def : "", ret, size);
    while (fgets(line, sizeof(line), file))
    {
        char *text = trim(line);
        char *eq;
        if (*text == '[')
        {
            char *close = strchr(text, ']');
            if (close)
                *close = '\0';
            inSection = strcasecmp(trim(text + 1), section) == 0;
            continue;
        }
        if (!inSection || *text == ';' || (eq = strchr(text, '=')) == NULL)
            continue;
        *eq = '\0';
        if (strcasecmp(trim(text), key) == 0)
        {
            fclose(file);
            return copy_out(trim(eq + 1), ret, size);
        }
    }
    fclose(file);
    return copy_out(def ? def : "", ret, size);
}
