/*
 * Stand-in for the two KERNEL32.DLL profile functions that CIniFile calls, which Mono lacks.
 * App.config maps kernel32.dll to this library. It keeps the Windows behaviour CIniFile relies
 * on: sections and keys match without regard to case, the default comes back when the file,
 * section or key is missing, the value is copied into the caller's buffer up to its size and its
 * length is returned, and a write creates the file, replaces a key, adds a key to its section or
 * adds the section. A "\" in the file name is read as "/".
 */
#include <ctype.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>
#include <strings.h>

#define LINE_MAX_LEN 4096

static void to_unix_path(const char *in, char *out, size_t size)
{
    size_t i;
    for (i = 0; in[i] != '\0' && i + 1 < size; i++)
        out[i] = (in[i] == '\\') ? '/' : in[i];
    out[i] = '\0';
}

/* Trims white space (and a line's CR LF) at both ends, in place. */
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

/* "[name]" gives name; any other line gives NULL. */
static char *section_name(char *line)
{
    char *close;
    if (*line != '[' || (close = strchr(line, ']')) == NULL)
        return NULL;
    *close = '\0';
    return trim(line + 1);
}

/* "key=value" splits in place; a line without '=' gives NULL. */
static char *key_value(char *line, char **value)
{
    char *eq = strchr(line, '=');
    if (eq == NULL)
        return NULL;
    *eq = '\0';
    *value = trim(eq + 1);
    return trim(line);
}

static unsigned int copy_out(const char *value, char *buffer, unsigned int size)
{
    size_t length = strlen(value);
    if (size == 0)
        return 0;
    if (length > size - 1)
        length = size - 1;
    memcpy(buffer, value, length);
    buffer[length] = '\0';
    return (unsigned int)length;
}

unsigned int GetPrivateProfileString(const char *section, const char *key, const char *deflt,
                                     char *buffer, unsigned int size, const char *file_name)
{
    char path[LINE_MAX_LEN], line[LINE_MAX_LEN], def[LINE_MAX_LEN];
    int in_section = 0;
    FILE *fp;

    to_unix_path(file_name, path, sizeof path);
    fp = fopen(path, "r");
    if (fp != NULL) {
        while (fgets(line, sizeof line, fp) != NULL) {
            char *text = trim(line), *name, *value;
            if ((name = section_name(text)) != NULL) {
                in_section = (strcasecmp(name, section) == 0);
            } else if (in_section && (name = key_value(text, &value)) != NULL
                       && strcasecmp(name, key) == 0) {
                fclose(fp);
                return copy_out(value, buffer, size);
            }
        }
        fclose(fp);
    }
    snprintf(def, sizeof def, "%s", deflt != NULL ? deflt : "");
    return copy_out(trim(def), buffer, size);
}

int WritePrivateProfileString(const char *section, const char *key, const char *value,
                              const char *file_name)
{
    char path[LINE_MAX_LEN], copy[LINE_MAX_LEN];
    char *old = NULL, *out, *rest = NULL;
    size_t old_length = 0, out_length = 0;
    int in_section = 0, section_found = 0;
    FILE *fp;

    to_unix_path(file_name, path, sizeof path);
    fp = fopen(path, "r");
    if (fp != NULL) {
        char chunk[LINE_MAX_LEN];
        size_t n;
        while ((n = fread(chunk, 1, sizeof chunk, fp)) > 0) {
            old = realloc(old, old_length + n + 1);
            memcpy(old + old_length, chunk, n);
            old_length += n;
        }
        if (old != NULL)
            old[old_length] = '\0';
        fclose(fp);
    }
    out = malloc(old_length + 3 * LINE_MAX_LEN);
    out[0] = '\0';

    /* Each old line is copied as it is, except the key's own line; a missing key goes after
       the last line of its section, and a missing section at the end. rest is what follows
       the key's line once its place is found. */
    for (char *start = old; start != NULL && start < old + old_length;) {
        char *newline = memchr(start, '\n', old + old_length - start);
        size_t length = newline ? (size_t)(newline - start + 1) : (size_t)(old + old_length - start);
        char *name, *val;
        snprintf(copy, sizeof copy, "%.*s", (int)length, start);
        name = section_name(trim(copy));
        if (name != NULL && in_section) {
            rest = start;
            break;
        }
        if (name != NULL) {
            in_section = (strcasecmp(name, section) == 0);
            section_found |= in_section;
        } else if (in_section && (name = key_value(trim(copy), &val)) != NULL
                   && strcasecmp(name, key) == 0) {
            rest = start + length;
            break;
        }
        memcpy(out + out_length, start, length);
        out_length += length;
        start += length;
    }
    if (rest == NULL) {
        if (out_length > 0 && out[out_length - 1] != '\n')
            out_length += sprintf(out + out_length, "\r\n");
        if (!section_found)
            out_length += sprintf(out + out_length, "[%s]\r\n", section);
        rest = "";
    }
    out_length += sprintf(out + out_length, "%s=%s\r\n%s", key, value, rest);

    fp = fopen(path, "w");
    if (fp != NULL) {
        fwrite(out, 1, out_length, fp);
        fclose(fp);
    }
    free(old);
    free(out);
    return fp != NULL;
}
