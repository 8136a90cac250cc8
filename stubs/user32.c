/* Stand-in for Windows' user32 under Mono: RegisterWindowMessage only. The same name gives the
 * same id in every process, within the range of registered messages, 0xC000-0xFFFF. */
int RegisterWindowMessage(const char *name) {
    unsigned int hash = 5381;
    while (*name)
        hash = hash * 33 + (unsigned char)*name++;
    return 0xC000 + (int)(hash % 0x4000);
}
